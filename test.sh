#!/bin/bash
# Builds everything and runs the tests (xunit under Mono, windows under Xvfb).
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Enterprise.slnx -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
status=0 passed=0 failed=0
for t in BELVIRA VALTATRA; do
  xvfb-run -a mono "$runner" bin/tests/$t/$t.Tests.dll -noshadow -parallel none -xml bin/tests/$t.xml || status=1
  passed=$((passed + $(grep -o 'result="Pass"' bin/tests/$t.xml | wc -l)))
  failed=$((failed + $(grep -o 'result="Fail"' bin/tests/$t.xml | wc -l)))
done
echo "Tests: $passed passed, $failed failed"
exit $status
