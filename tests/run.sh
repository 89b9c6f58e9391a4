#!/bin/bash
# Builds the program and the tests and runs the tests under Xvfb; each test recreates the
# database named in tests/App.config from db/.
set -euo pipefail
cd "$(dirname "$0")/.."
export PGHOST="${PGHOST:-localhost}" MONO_IOMAP=all
dotnet build tests/tests.csproj -c Release -nologo -v q
RUNNER="$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3" -path '*net48/xunit.console.exe' | head -1)"
OUT="$(mktemp)"
status=0
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$RUNNER" tests/bin/Release/net48/tests.dll -parallel none -noshadow "$@" 2>&1 | tee "$OUT" || status=$?
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$OUT" | tail -1 |
	{ read total errors failed skipped && echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"; } || true
rm -f "$OUT"
exit $status
