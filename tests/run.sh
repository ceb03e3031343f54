#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono in a virtual X display.
# Prints "N passed, N failed" last; exits non-zero when the build or a test fails.
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all LANG=de_DE.UTF-8 PATH="$PWD/stubs/bin:$PATH"
dotnet build PelroTra.slnx -nologo -v q -clp:ErrorsOnly || exit 1
xc="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rm -f test-results.xml
xvfb-run -a -s "-screen 0 1600x1200x24" timeout -k 10 1500 mono "$xc" tests/PelroTra.Tests/bin/Debug/net48/PelroTra.Tests.dll -xml test-results.xml -noshadow -noappdomain "$@"
rc=$?
if [ -f test-results.xml ]; then
  grep '<assembly ' test-results.xml | sed -E 's/.* passed="([0-9]+)" failed="([0-9]+)" skipped="([0-9]+)".*/\1 \2 \3/' |
    awk '{p+=$1; f+=$2; s+=$3} END {printf "%d passed, %d failed, %d skipped\n", p, f, s}'
else
  echo "0 passed, 1 failed"; rc=1
fi
exit $rc
