#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono (README's test command).
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build ZBTools.sln -nologo -v q
export MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit
out=tests/ZBTools.Tests/bin/Debug/net48
# The runner is copied beside the tests, so Application.StartupPath is the folder holding the program's files.
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/* "$out/"
xvfb-run -a mono "$out/xunit.console.exe" "$out/ZBTools.Tests.dll" -noshadow -xml "$out/results.xml"
