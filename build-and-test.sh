#!/usr/bin/env bash
# Builds every project and runs all tests under Mono (with a virtual display for the forms).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Braviro.slnx -nologo -v q
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
MONO_IOMAP=all xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe" bin/Tests.dll -noshadow
