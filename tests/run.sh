#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests under Mono and Xvfb.
set -eu
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v quiet > /tmp/pdmtools-build.log || { cat /tmp/pdmtools-build.log; exit 1; }
home=$(mktemp -d)   # Mono keeps HKEY_CURRENT_USER under $HOME: the tests start from an empty one.
set +e
HOME=$home MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono bin/xunit.console.exe bin/Tests.dll -noappdomain | tee "$home/out.txt"
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' "$home/out.txt" | tail -1)
total=$(echo "$summary" | sed 's/Total: \([0-9]*\).*/\1/'); failed=$(echo "$summary" | sed 's/.*Failed: \([0-9]*\)/\1/')
echo "tests: $((total - failed)) passed, $failed failed"
rm -rf "$home"
exit "$status"
