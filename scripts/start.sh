#!/usr/bin/env bash
# Starts BraveRel and prints its URL:
#   builds the solution if a source is newer than the last build, starts redis-server (127.0.0.1:6379),
#   the SQL Server stand-in (scripts/sqlserver.sh, 127.0.0.1:1433, PostgreSQL behind it) and loads the schema
#   scripts into databases that don't have them yet, the live-stream WebSocket stand-in (stubs/LiveWebSocket,
#   127.0.0.1:8181, log $RUN/livewebsocket.log), fastcgi-mono-server4 (127.0.0.1:9000) with the web root
#   BraveRel.WebService, and nginx (127.0.0.1:8080) with a private configuration.
# Running it again while everything runs changes nothing. scripts/stop.sh stops what it started.
#
# Environment (all optional):
#   BRAVEREL_RUN=/tmp/braverel        run folder: pid files, logs, nginx configuration and temp folders
#   BRAVEREL_NO_BUILD=1               never build (use the dlls that are there)
#   BRAVEREL_MANUFACTURER_DBS="A B"   also create these manufacturer databases from Manufacturer.sql
#                                     (same as: scripts/sqlserver.sh load A BraveRel.DAL/Database/Manufacturer.sql)
set -euo pipefail
# The servers started here keep no descriptor of the caller (such as a lock that `flock` holds around this script).
for fd in $(ls /proc/$$/fd); do if [ "$fd" -gt 2 ] && [ "$fd" -lt 255 ] && [ -e /proc/$$/fd/$fd ]; then eval "exec $fd>&-"; fi; done

ROOT=$(cd "$(dirname "$0")/.." && pwd)
WEB=$ROOT/BraveRel.WebService
RUN=${BRAVEREL_RUN:-/tmp/braverel}
URL=http://127.0.0.1:8080
DLL=$WEB/bin/BraveRel.WebService.dll
export MONO_IOMAP=all

mkdir -p "$RUN/nginx"
say() { echo "start: $*" >&2; }

# A pid file names a live process.
alive() { [ -s "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; }
# Something listens on 127.0.0.1:port.
listening() { [ -n "$(ss -ltnH "sport = :$1" 2>/dev/null)" ]; }
redis_up() { [ "$(redis-cli -h 127.0.0.1 -p 6379 ping 2>/dev/null)" = PONG ]; }

# ---- build -------------------------------------------------------------------------------------------
if [ "${BRAVEREL_NO_BUILD:-}" != 1 ]; then
    stamp=$RUN/build.stamp
    [ -e "$stamp" ] || stamp=$DLL
    if [ ! -e "$DLL" ] || [ ! -e "$stamp" ] || [ -n "$(find "$ROOT" \( -path '*/bin' -o -path '*/obj' -o -path '*/.git' -o -path "$ROOT/tests" \) -prune -o \
            \( -name '*.cs' -o -name '*.csproj' -o -name '*.props' -o -name '*.sln' \) -newer "$stamp" -print -quit)" ]; then
        say "building BraveRel.sln"
        (cd "$ROOT" && dotnet build BraveRel.sln -nologo -v q) >&2
        touch "$RUN/build.stamp"
    fi
fi
[ -e "$DLL" ] || say "warning: $DLL is missing; the web services will not answer"

# ---- redis -------------------------------------------------------------------------------------------
if redis_up; then
    :
else
    say "starting redis-server on 127.0.0.1:6379"
    redis-server --bind 127.0.0.1 --port 6379 --daemonize yes --dir "$RUN" --pidfile "$RUN/redis.pid" \
        --logfile "$RUN/redis.log" --save "" --appendonly no
    for _ in $(seq 50); do redis_up && break; sleep 0.2; done
fi

# ---- SQL Server stand-in and schema --------------------------------------------------------------------
if [ -d "$ROOT/stubs/SqlServer" ] && [ -x "$ROOT/scripts/sqlserver.sh" ]; then
    "$ROOT/scripts/sqlserver.sh" start >&2
    # One PostgreSQL schema per SQL Server database (database braverel): load a script only where its schema is missing.
    has_db() {
        [ "$(echo "select 1 from information_schema.schemata where lower(schema_name) = lower(:'db')" |
            runuser -u postgres -- psql -d braverel -tA -v db="$1" 2>/dev/null)" = 1 ]
    }
    load() {
        if has_db "$1"; then return 0; fi
        say "loading $2 into $1"
        "$ROOT/scripts/sqlserver.sh" load "$1" "$ROOT/BraveRel.DAL/Database/$2" >&2
    }
    load WelleLixDB_Sys WelleLixDB_Sys.sql
    load SupplyDB SupplyDB.sql
    load DraveLor_Sys DraveLor_Sys.sql
    # Each manufacturer's database (the DbName of each sys_dbManager row, and any named in BRAVEREL_MANUFACTURER_DBS).
    names=$(echo 'select distinct dbname from wellelixdb_sys.sys_dbmanager where length(dbname) > 0' |
        runuser -u postgres -- psql -d braverel -tA 2>/dev/null || true)
    for db in ${BRAVEREL_MANUFACTURER_DBS:-} $names; do load "$db" Manufacturer.sql; done
else
    say "warning: no SQL Server stand-in (stubs/SqlServer, scripts/sqlserver.sh); calls that use the database will fail"
fi

# ---- live-stream WebSocket stand-in (before the web program, which connects to it when it starts) ------------
# ws://127.0.0.1:8181 as utility.config's LiveWebSocket group names it; the messages it receives go to $RUN/livewebsocket.log.
LWS=$ROOT/stubs/LiveWebSocket
LWS_DLL=$LWS/bin/Release/net10.0/LiveWebSocket.dll
if alive "$RUN/livewebsocket.pid"; then
    :
elif listening 8181; then
    say "error: something else listens on 127.0.0.1:8181"; exit 1
else
    if [ ! -e "$LWS_DLL" ] || [ -n "$(find "$LWS" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$LWS_DLL" -print -quit)" ]; then
        dotnet build "$LWS/LiveWebSocket.csproj" -c Release -nologo -v q -clp:ErrorsOnly >&2
    fi
    say "starting the live-stream WebSocket stand-in on 127.0.0.1:8181"
    setsid dotnet "$LWS_DLL" 8181 </dev/null >>"$RUN/livewebsocket.log" 2>&1 &
    echo $! >"$RUN/livewebsocket.pid"
    for _ in $(seq 100); do listening 8181 && break; sleep 0.2; done
fi

# ---- fastcgi-mono-server4 -----------------------------------------------------------------------------
if alive "$RUN/fastcgi.pid"; then
    :
elif listening 9000; then
    say "error: something else listens on 127.0.0.1:9000"; exit 1
else
    say "starting fastcgi-mono-server4 on 127.0.0.1:9000 for $WEB"
    (cd "$WEB" && exec setsid fastcgi-mono-server4 "/applications=/:$WEB" /socket=tcp:127.0.0.1:9000 \
        /printlog /loglevels=Standard </dev/null >"$RUN/fastcgi.log" 2>&1) &
    echo $! >"$RUN/fastcgi.pid"
    for _ in $(seq 100); do listening 9000 && break; sleep 0.2; done
fi

# ---- nginx ----------------------------------------------------------------------------------------------
if alive "$RUN/nginx/nginx.pid"; then
    :
elif listening 8080; then
    say "error: something else listens on 127.0.0.1:8080"; exit 1
else
    say "starting nginx on 127.0.0.1:8080"
    sed -e "s|@RUN@|$RUN|g" -e "s|@WEBROOT@|$WEB|g" "$ROOT/scripts/nginx.conf" >"$RUN/nginx/nginx.conf"
    nginx -p "$RUN/nginx/" -e "$RUN/nginx/error.log" -c "$RUN/nginx/nginx.conf"
fi

# ---- wait until it answers -------------------------------------------------------------------------------
code=000
for _ in $(seq 240); do
    code=$(curl -s -o /dev/null -m 60 -w '%{http_code}' "$URL/" || true)
    case $code in 000|502|503|504) sleep 0.5 ;; *) break ;; esac
done
case $code in 000|502|503|504) say "error: $URL does not answer (see $RUN/fastcgi.log, $RUN/nginx/error.log)"; exit 1 ;; esac
# The first call of a web service compiles its markup; do it now rather than in the first user call.
[ -e "$DLL" ] && curl -s -o /dev/null -m 120 "$URL/WelleLixWebService.asmx" || true

echo "$URL"
