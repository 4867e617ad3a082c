#!/bin/bash
# Starts stand-ins for RPP sensor heads (stubs/RppHead, a test tool) on socat pseudo-terminals, as
# root, so that DoughMonitor finds them as /dev/ttyUSB<N>:
#   stubs/start-heads.sh                                 two heads: /dev/ttyUSB0 firmware 2.4.1
#                                                        (menu protocol), /dev/ttyUSB1 firmware
#                                                        3.1.2 (menu-free)
#   stubs/start-heads.sh add <N> <id> <fw> <deadvol ml> <rate ml/min>    one more head on /dev/ttyUSB<N>
#   stubs/stop-heads.sh                                  stops them all (by the PIDs saved here)
# Per head in /tmp/rppheads/: head<N>.pid and socat<N>.pid, the log head<N>.log, and a FIFO
# head<N>.in read as the stand-in's standard input:
#   echo "inject 20" > /tmp/rppheads/head0.in    puts 20 ml of gas into the jar at once
#   echo "rate 0" > /tmp/rppheads/head0.in       sets the production rate (ml/min)
#   echo "valve 1" > /tmp/rppheads/head0.in      keeps the valve open (0 threshold control, 2 closed)
# The program opening the ports under Mono needs LD_PRELOAD=<this folder>/bin/ptyshim.so.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dir=/tmp/rppheads
shim=$here/bin/ptyshim.so
exe=$here/RppHead/bin/Debug/net48/RppHead.exe
mkdir -p "$dir" "$here/bin"
[ -f "$shim" ] || gcc -shared -fPIC -o "$shim" "$here/ptyshim.c" -ldl
dotnet build "$here/RppHead/RppHead.csproj" -v q -nologo >"$dir/build.log" || { cat "$dir/build.log"; exit 1; }

start_head() { # <N> <id> <fw> <deadvol> <rate>
    local n=$1
    shift
    if [ -f "$dir/head$n.pid" ] && kill -0 "$(cat "$dir/head$n.pid")" 2>/dev/null; then
        echo "head $n is running already" >&2
        return 1
    fi
    socat -d -d pty,raw,echo=0,link=/dev/ttyUSB$n pty,raw,echo=0,link=/tmp/rpphead$n 2>"$dir/socat$n.log" &
    echo $! >"$dir/socat$n.pid"
    for _ in $(seq 50); do [ -e /tmp/rpphead$n ] && [ -e /dev/ttyUSB$n ] && break; sleep 0.1; done
    rm -f "$dir/head$n.in"
    mkfifo "$dir/head$n.in"
    # Opened read-write, the FIFO never reports end of input between two writers.
    LD_PRELOAD=$shim mono "$exe" /tmp/rpphead$n "$@" <>"$dir/head$n.in" >"$dir/head$n.log" 2>&1 &
    echo $! >"$dir/head$n.pid"
    # Ready once it has opened its port and logged its first line.
    for _ in $(seq 100); do [ -s "$dir/head$n.log" ] && break; sleep 0.1; done
    echo "head $n: /dev/ttyUSB$n, id $1, firmware $2, dead volume $3 ml, rate $4 ml/min, log $dir/head$n.log"
}

if [ "$1" = add ]; then
    [ $# -eq 6 ] || { echo "usage: $0 add <N> <id> <fw> <deadvol ml> <rate ml/min>" >&2; exit 2; }
    start_head "$2" "$3" "$4" "$5" "$6"
else
    start_head 0 17453 2.4.1 645 2
    start_head 1 000021877 3.1.2 645 3
fi
echo "LD_PRELOAD=$shim"
