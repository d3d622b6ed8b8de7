#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono (forms under Xvfb).
# Its last line is "N passed, N failed"; it exits non-zero when a test fails.
set -u
cd "$(dirname "$0")/.."
dotnet build SqlBackup.sln -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
out=tests/SqlBackup.Tests/bin
# The runner sits beside the tests, so Application.StartupPath (jobs.xml, Logs/) is that folder.
cp "$packages"/xunit.runner.console/2.9.3/tools/net472/*.{exe,dll,config} "$out"/
cd "$out"
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono xunit.console.exe SqlBackup.Tests.dll -parallel none -noshadow "$@" 2>&1 | tee xunit.log
summary=$(grep -E "Total: [0-9]+" xunit.log | tail -1)
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
n() { echo "$summary" | sed -E "s/.*$1: ([0-9]+).*/\1/"; }
failed=$(( $(n Failed) + $(n Errors) ))
echo "$(( $(n Total) - failed - $(n Skipped) )) passed, $failed failed"
[ "$failed" -eq 0 ]
