#!/usr/bin/env bash
# Starts WorkFlow on 127.0.0.1: the SQL Server stand-in, fastcgi-mono-server4 and nginx.
#   bash run.sh build   builds the web project and the SQL Server stand-in
#   bash run.sh [start] builds, starts the three in the background and prints the Login URL
#   bash run.sh stop    stops them by the pids that start recorded
# Settings (environment): HTTP_PORT (8080), FCGI_PORT (9000), SQL_PORT (14330), RUN_DIR (.run), NO_BUILD=1 skips the build.
# The site is served from a copy in $RUN_DIR/site whose web.config points at SQL_PORT; the database is $RUN_DIR/WorkFlow.db,
# made from 002_WorkFlowDAL/WorkFlow.sql when it does not exist.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
HTTP_PORT=${HTTP_PORT:-8080}; FCGI_PORT=${FCGI_PORT:-9000}; SQL_PORT=${SQL_PORT:-14330}
RUN_DIR=$(mkdir -p "${RUN_DIR:-$ROOT/.run}" && cd "${RUN_DIR:-$ROOT/.run}" && pwd)

build() {
  dotnet build "$ROOT/001_WorkFlow/WorkFlow.csproj" -nologo -v q
  dotnet build "$ROOT/stubs/SqlServer/SqlServer.csproj" -nologo -v q
}

stop() {
  [ -f "$RUN_DIR/nginx.conf" ] && nginx -c "$RUN_DIR/nginx.conf" -s stop 2>/dev/null || true
  for p in fastcgi sql; do
    [ -f "$RUN_DIR/$p.pid" ] && kill "$(cat "$RUN_DIR/$p.pid")" 2>/dev/null || true
    rm -f "$RUN_DIR/$p.pid"
  done
}

wait_port() {
  for _ in $(seq 1 100); do (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 0.2; done
  echo "nothing listens on port $1" >&2; return 1
}

start() {
  [ "${NO_BUILD:-}" = 1 ] || build
  stop
  mkdir -p "$RUN_DIR/site" "$RUN_DIR/tmp"
  cp -r "$ROOT/001_WorkFlow/src/." "$RUN_DIR/site/"
  sed -i "s/127\.0\.0\.1,[0-9]*/127.0.0.1,$SQL_PORT/" "$RUN_DIR/site/web.config"

  dotnet "$ROOT/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" "$SQL_PORT" "$RUN_DIR/WorkFlow.db" "$ROOT/002_WorkFlowDAL/WorkFlow.sql" > "$RUN_DIR/sql.log" 2>&1 &
  echo $! > "$RUN_DIR/sql.pid"
  wait_port "$SQL_PORT"

  TMPDIR="$RUN_DIR/tmp" MONO_ENV_OPTIONS=--debug fastcgi-mono-server4 /applications=/:"$RUN_DIR/site" /socket=tcp:127.0.0.1:"$FCGI_PORT" > "$RUN_DIR/fastcgi.log" 2>&1 &
  echo $! > "$RUN_DIR/fastcgi.pid"
  wait_port "$FCGI_PORT"

  mkdir -p "$RUN_DIR/nginx"
  cat > "$RUN_DIR/nginx.conf" <<CONF
worker_processes 1;
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/error.log;
events { worker_connections 64; }
http {
    access_log $RUN_DIR/access.log;
    client_body_temp_path $RUN_DIR/nginx/body;
    proxy_temp_path $RUN_DIR/nginx/proxy;
    fastcgi_temp_path $RUN_DIR/nginx/fastcgi;
    uwsgi_temp_path $RUN_DIR/nginx/uwsgi;
    scgi_temp_path $RUN_DIR/nginx/scgi;
    client_max_body_size 50m;
    client_body_buffer_size 50m;
    include /etc/nginx/mime.types;
    server {
        listen 127.0.0.1:$HTTP_PORT;
        root $RUN_DIR/site;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
  nginx -c "$RUN_DIR/nginx.conf"
  wait_port "$HTTP_PORT"
  echo "WorkFlow: http://127.0.0.1:$HTTP_PORT/Login.aspx"
}

case "${1:-start}" in
  build) build ;;
  start) start ;;
  stop) stop ;;
  *) echo "usage: bash run.sh [build|start|stop]" >&2; exit 2 ;;
esac
