#!/bin/bash
# Builds All.sln and runs every test assembly under Mono; prints "N passed, N failed".
set -e
cd "$(dirname "$0")"
need=""
for p in mono-complete mono-fastcgi-server4 nginx-light libgdiplus; do
    dpkg -s "$p" > /dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need > /dev/null
fi
dotnet build All.sln -nologo -v q
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
status=0
rm -rf tests/results && mkdir -p tests/results
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
    mono "$runner" "$dll" -appdomains denied -nologo -xml "tests/results/$(basename "$dll" .dll).xml" || status=1
done
python3 - tests/results/*.xml <<'PY'
import sys, xml.etree.ElementTree as ET
p = f = 0
for name in sys.argv[1:]:
    for a in ET.parse(name).getroot().iter('assembly'):
        p += int(a.get('passed', 0)); f += int(a.get('failed', 0)) + int(a.get('errors', 0))
print(f"{p} passed, {f} failed")
PY
exit $status
