#!/usr/bin/env bash
# Stops what scripts/start.sh started: nginx, fastcgi-mono-server4, the live-stream WebSocket stand-in, the SQL Server
# stand-in and redis-server
# (each by the pid file that start.sh left in its run folder; a redis-server that start.sh found running stays).
set -uo pipefail

ROOT=$(cd "$(dirname "$0")/.." && pwd)
RUN=${BRAVEREL_RUN:-/tmp/braverel}

# Stop the process named by a pid file and wait (up to 10 s) until it is gone.
stop_pid() {
    local file=$1 pid
    [ -s "$file" ] || return 0
    pid=$(cat "$file")
    if kill -0 "$pid" 2>/dev/null; then
        echo "stop: $2 ($pid)" >&2
        kill "$pid" 2>/dev/null
        for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
        kill -0 "$pid" 2>/dev/null && kill -9 "$pid" 2>/dev/null
    fi
    rm -f "$file"
}

stop_pid "$RUN/nginx/nginx.pid" nginx
stop_pid "$RUN/fastcgi.pid" fastcgi-mono-server4
stop_pid "$RUN/livewebsocket.pid" "live-stream WebSocket stand-in"
if [ -x "$ROOT/scripts/sqlserver.sh" ]; then
    "$ROOT/scripts/sqlserver.sh" stop >&2 || true
fi
stop_pid "$RUN/redis.pid" redis-server
exit 0
