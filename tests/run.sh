#!/usr/bin/env bash
# Builds everything and runs the xunit tests under Xvfb; prints "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build DoughMonitor.slnx -v q -nologo || exit 1
bash stubs/build-shim.sh || exit 1
export XDG_DATA_HOME=$(mktemp -d) XDG_CONFIG_HOME=$(mktemp -d)
rm -rf tests/TestResults
LD_PRELOAD="$PWD/stubs/bin/ptyshim.so" xvfb-run -a -s "-screen 0 1280x1024x24" \
    dotnet test tests/DoughMonitor.Tests.csproj --no-build --logger "trx;LogFileName=r.trx"
rc=$?
python3 - <<'PY'
import glob, re
c = open(glob.glob('tests/TestResults/r.trx')[0], encoding='utf-8-sig').read()
m = re.search(r'<Counters [^>]*>', c).group(0)
get = lambda k: int(re.search(k + r'="(\d+)"', m).group(1))
print(f"{get('passed')} passed, {get('failed')} failed")
PY
exit $rc
