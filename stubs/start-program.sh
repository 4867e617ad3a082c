#!/bin/bash
# Starts DoughMonitor as it runs on this machine: builds, starts the two sensor head stand-ins
# (start-heads.sh), then the program under Mono with the pty shim, on Xvfb when no display is
# set, and stops the heads when the program ends. Arguments go to the program (pvc12, dvcor).
set -e
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/../DoughMonitor.slnx" -v q -nologo >/dev/null
bash "$here/start-heads.sh"
trap 'bash "$here/stop-heads.sh" >/dev/null' EXIT
cd "$here/../DoughMonitor/bin/Debug/net48"
if [ -n "$DISPLAY" ]; then
    LD_PRELOAD=$here/bin/ptyshim.so mono DoughMonitor.exe "$@"
else
    LD_PRELOAD=$here/bin/ptyshim.so xvfb-run -a -s "-screen 0 1280x1024x24" mono DoughMonitor.exe "$@"
fi
