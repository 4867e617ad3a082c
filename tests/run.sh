#!/usr/bin/env bash
# Builds everything and runs the xunit tests under Xvfb; prints "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build DoughMonitor.slnx -v q -nologo || exit 1
mkdir -p stubs/bin && gcc -shared -fPIC -o stubs/bin/ptyshim.so stubs/ptyshim.c -ldl || exit 1
export DOTNET_CLI_HOME="${DOTNET_CLI_HOME:-$HOME}" NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
export XDG_DATA_HOME=$(mktemp -d) XDG_CONFIG_HOME=$(mktemp -d) HOME=$(mktemp -d)
rm -rf tests/TestResults
LD_PRELOAD="$PWD/stubs/bin/ptyshim.so" xvfb-run -a -s "-screen 0 1280x1024x24" \
    dotnet test tests/DoughMonitor.Tests.csproj --no-build --logger "trx;LogFileName=r.trx"
python3 - <<'PY'
import re, sys
m = re.search(r'<Counters [^>]*>', open('tests/TestResults/r.trx', encoding='utf-8-sig').read()).group(0)
get = lambda k: int(re.search(k + r'="(\d+)"', m).group(1))
print(get('passed'), 'passed,', get('failed'), 'failed')
sys.exit(get('failed') > 0 or get('passed') == 0)
PY
