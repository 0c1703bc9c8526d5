#!/usr/bin/env bash
# Builds the solution and runs the tests (xunit under Mono) against the started program:
# fresh databases (schema scripts, then the seed data of tests/data/<Database>/*.sql), scripts/start.sh before the
# tests, scripts/stop.sh after.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build BraveRel.sln -nologo -v q
# The manufacturer databases that the seed accounts name get the manufacturer schema.
export BRAVEREL_MANUFACTURER_DBS="$(cd tests/data && ls -d */ 2>/dev/null | tr -d / | grep -v -x -E 'WelleLixDB_Sys|SupplyDB|DraveLor_Sys' | tr '\n' ' ' || true)"
scripts/stop.sh >/dev/null 2>&1 || true
if [ -x scripts/sqlserver.sh ] && [ -d stubs/SqlServer ]; then scripts/sqlserver.sh stop >/dev/null 2>&1 || true; scripts/sqlserver.sh reset; fi
BRAVEREL_NO_BUILD=1 scripts/start.sh
trap scripts/stop.sh EXIT
redis-cli -h 127.0.0.1 -p 6379 flushall >/dev/null
if [ -x scripts/sqlserver.sh ] && [ -d stubs/SqlServer ]; then
  for dir in tests/data/*/; do
    [ -d "$dir" ] || continue
    db=$(basename "$dir")
    for f in "$dir"*.sql; do [ -e "$f" ] && scripts/sqlserver.sh load "$db" "$f"; done
  done
fi
dotnet test tests/BraveRel.Tests.csproj --no-build -nologo -v q "$@"
