#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests under Xvfb and Mono.
# Exits non-zero when the build or any test fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/LanraTec.Desktop.Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/nunit.consolerunner/3.16.3/tools/nunit3-console.exe"
# A fresh home, so the reports the tests write land there and not in the user's documents.
log="$(mktemp)"
set +e
HOME="$(mktemp -d)" xvfb-run -a mono "$runner" tests/bin/Debug/net48/LanraTec.Desktop.Tests.dll --noresult | tee "$log"
status=${PIPESTATUS[0]}
set -e
# The plain closing line that CI reads: "N passed, N failed".
sed -n 's/.*Test Count: [0-9]*, Passed: \([0-9]*\), Failed: \([0-9]*\).*/\1 passed, \2 failed/p' "$log"
exit "$status"
