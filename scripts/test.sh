#!/usr/bin/env bash
# Builds the solution and runs the tests (xunit under Mono) against the started program:
# scripts/start.sh before the tests, scripts/stop.sh after.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build BraveRel.sln -nologo -v q
BRAVEREL_NO_BUILD=1 scripts/start.sh
trap scripts/stop.sh EXIT
dotnet test tests/BraveRel.Tests.csproj --no-build -nologo -v q
