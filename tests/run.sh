#!/usr/bin/env bash
# Builds everything and runs the tests under Mono and Xvfb; prints "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
dotnet build Renralio.sln -nologo -v q
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3" -path '*net472/xunit.console.exe' | head -n 1)
xml=$(mktemp)
status=0
xvfb-run -a mono "$runner" tests/Renralio.Tests/bin/Debug/net48/Renralio.Tests.dll -noshadow -xml "$xml" || status=$?
python3 - "$xml" <<'PY' || status=1
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().findall('assembly')
passed = sum(int(x.get('passed', 0)) for x in a)
failed = sum(int(x.get('failed', 0)) + int(x.get('errors', 0)) for x in a)
print('%d passed, %d failed' % (passed, failed))
sys.exit(1 if failed or not a else 0)
PY
rm -f "$xml"
exit $status
