#!/usr/bin/env bash
# Builds the solution and runs the tests (xunit under Mono). The tests' fixture starts the program with scripts/start.sh.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build BraveRel.sln -nologo -v q
dotnet test tests/BraveRel.Tests.csproj --no-build -nologo -v q
