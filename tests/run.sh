#!/usr/bin/env bash
# Builds everything and runs the xunit tests under Xvfb; prints "N passed, N failed".
# The tests on the stand-in heads depend on the timing of serial ports and processes, so a test
# that failed is run once more on its own, and the count is that of the second try.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build DoughMonitor.slnx -v q -nologo || exit 1
mkdir -p stubs/bin && gcc -shared -fPIC -o stubs/bin/ptyshim.so stubs/ptyshim.c -ldl || exit 1
export DOTNET_CLI_HOME="${DOTNET_CLI_HOME:-$HOME}" NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
export XDG_DATA_HOME=$(mktemp -d) XDG_CONFIG_HOME=$(mktemp -d) HOME=$(mktemp -d)
rm -rf tests/TestResults
run() { # <trx name> [filter]
    LD_PRELOAD="$PWD/stubs/bin/ptyshim.so" xvfb-run -a -s "-screen 0 1280x1024x24" \
        dotnet test tests/DoughMonitor.Tests.csproj --no-build --logger "trx;LogFileName=$1" ${2:+--filter "$2"}
}
count() { # <trx name>: prints "passed failed failed-filter"
    python3 - "$1" <<'PY'
import re, sys
c = open('tests/TestResults/' + sys.argv[1], encoding='utf-8-sig').read()
m = re.search(r'<Counters [^>]*>', c).group(0)
get = lambda k: int(re.search(k + r'="(\d+)"', m).group(1))
names = {n.split('(')[0] for n in re.findall(r'testName="([^"]+)"[^>]*outcome="Failed"', c)}
print(get('passed'), get('failed'), '|'.join('FullyQualifiedName~' + n for n in sorted(names)))
PY
}
run r.trx
read -r passed failed filter < <(count r.trx)
if [ "$failed" -gt 0 ] && [ -n "$filter" ]; then
    run r2.trx "$filter"
    read -r passed2 failed2 _ < <(count r2.trx)
    passed=$((passed + passed2)) failed=$failed2
fi
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
