#!/bin/bash
# SQL Server stand-in (stubs/SqlServer): TDS on 127.0.0.1:1433, backed by PostgreSQL (database/role braverel).
#   scripts/sqlserver.sh start                    start PostgreSQL if needed, build the stand-in, run it in the background
#   scripts/sqlserver.sh load <database> <file>.. run T-SQL script(s) (GO batches) in <database> (created if absent)
#   scripts/sqlserver.sh reset                    drop every database (PostgreSQL schema) of the stand-in
#   scripts/sqlserver.sh stop | status
# Logs: $SQLSERVER_LOG (default /tmp/sqlserver.log). SS_TRACE=1 logs every statement and its translation.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
DIR="$ROOT/stubs/SqlServer"
DLL="$DIR/bin/Release/net10.0/SqlServer.dll"
LOG="${SQLSERVER_LOG:-/tmp/sqlserver.log}"
PIDFILE=/tmp/sqlserver.pid
PORT=1433

as_postgres() {
  if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else sudo -n -u postgres "$@"; fi
}

pg_up() {
  if pg_isready -h 127.0.0.1 -p 5432 -q 2>/dev/null; then return 0; fi
  if command -v pg_lsclusters >/dev/null 2>&1; then
    pg_lsclusters -h | while read -r ver name _; do pg_ctlcluster "$ver" "$name" start || true; done
  else
    service postgresql start || true
  fi
  for _ in $(seq 1 60); do pg_isready -h 127.0.0.1 -p 5432 -q 2>/dev/null && break; sleep 0.5; done
  pg_isready -h 127.0.0.1 -p 5432 -q || { echo "PostgreSQL does not answer on 127.0.0.1:5432" >&2; exit 1; }
}

pg_setup() {
  pg_up
  (cd / && as_postgres psql -qtAc "SELECT 1 FROM pg_roles WHERE rolname = 'braverel'" | grep -q 1) ||
    (cd / && as_postgres psql -qc "CREATE ROLE braverel LOGIN SUPERUSER PASSWORD 'braverel'")
  (cd / && as_postgres psql -qtAc "SELECT 1 FROM pg_database WHERE datname = 'braverel'" | grep -q 1) ||
    (cd / && as_postgres psql -qc "CREATE DATABASE braverel OWNER braverel")
  # one PostgreSQL connection per client connection: room for the program's pools
  if [ "$(cd / && as_postgres psql -qtAc 'SHOW max_connections')" -lt 300 ] 2>/dev/null && command -v pg_lsclusters >/dev/null 2>&1; then
    (cd / && as_postgres psql -qc "ALTER SYSTEM SET max_connections = 300")
    pg_lsclusters -h | while read -r ver name _; do pg_ctlcluster "$ver" "$name" restart || true; done
    for _ in $(seq 1 60); do pg_isready -h 127.0.0.1 -p 5432 -q 2>/dev/null && break; sleep 0.5; done
  fi
}

build() {
  if [ ! -f "$DLL" ] || [ -n "$(find "$DIR" -maxdepth 1 \( -name '*.cs' -o -name '*.sql' -o -name '*.csproj' \) -newer "$DLL" | head -1)" ]; then
    dotnet build "$DIR/SqlServer.csproj" -c Release -nologo -v q -clp:ErrorsOnly >&2
  fi
}

port_open() { (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; }

case "$1" in
  start)
    pg_setup
    build
    if port_open; then echo "SQL Server stand-in already listening on 127.0.0.1:$PORT"; exit 0; fi
    nohup dotnet "$DLL" serve $PORT >>"$LOG" 2>&1 </dev/null &
    echo $! >"$PIDFILE"
    for _ in $(seq 1 120); do port_open && break; sleep 0.25; done
    port_open || { echo "SQL Server stand-in did not start; see $LOG" >&2; tail -20 "$LOG" >&2; exit 1; }
    echo "SQL Server stand-in listening on 127.0.0.1:$PORT (log $LOG)"
    ;;
  load)
    [ $# -ge 3 ] || { echo "usage: $0 load <database> <file.sql>..." >&2; exit 2; }
    pg_setup
    build
    shift
    dotnet "$DLL" load "$@"
    ;;
  reset)
    pg_setup
    PGPASSWORD=braverel PGOPTIONS='-c client_min_messages=warning' psql -h 127.0.0.1 -U braverel -d braverel -qv ON_ERROR_STOP=1 <<'SQL'
DO $$
DECLARE s text;
BEGIN
  FOR s IN SELECT nspname FROM pg_namespace WHERE nspname NOT IN ('public', 'sys', 'information_schema') AND nspname NOT LIKE 'pg\_%' LOOP
    EXECUTE format('DROP SCHEMA %I CASCADE', s);
  END LOOP;
  IF to_regclass('public.ss_procs') IS NOT NULL THEN DELETE FROM public.ss_procs; END IF;
  IF to_regclass('public.ss_names') IS NOT NULL THEN DELETE FROM public.ss_names; END IF;
  IF to_regclass('public.ss_colnames') IS NOT NULL THEN DELETE FROM public.ss_colnames; END IF;
END $$;
SQL
    echo "SQL Server stand-in databases dropped"
    ;;
  stop)
    if [ -f "$PIDFILE" ] && kill -0 "$(cat "$PIDFILE")" 2>/dev/null; then
      kill "$(cat "$PIDFILE")"; rm -f "$PIDFILE"; echo "SQL Server stand-in stopped"
    else
      echo "SQL Server stand-in not running (no live pid in $PIDFILE)"
    fi
    ;;
  status)
    if port_open; then echo "listening on 127.0.0.1:$PORT"; else echo "not listening"; exit 1; fi
    ;;
  *)
    echo "usage: $0 start | load <database> <file.sql>... | reset | stop | status" >&2
    exit 2
    ;;
esac
