#!/usr/bin/env bash
# Serves the admin site (010) on 127.0.0.1: builds it if needed, makes the database from db/schema.sql when
# absent (the member site's database file: both sites use one), starts the partner push stand-in
# (stubs/PartnerPush), mono-fastcgi-server4 and nginx (its own config under a scratch folder).
#
#   scripts/admin-site.sh [run]   serve in the foreground until Ctrl-C
#   scripts/admin-site.sh start   serve in the background; returns once the sign-in page answers
#   scripts/admin-site.sh stop    stop what `start` started
#
# Environment: ADMIN_SITE_PORT (8084; FastCGI uses PORT+1000), ADMIN_SITE_SCRATCH (/tmp/meltaro-admin-site:
# nginx files, logs, pushed.txt), MEMBER_SITE_DATA (the folder of ZCEntities.db; 004's App_Data). The partner
# push stand-in listens on 8085, where 010's Web.config points.
# The trial: /Account/Install creates the administrator admin / 000000 when there is none.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
SITE="$ROOT/010_MeltaRoP2PSiteBackground"
PORT="${ADMIN_SITE_PORT:-8084}"
FCGI_PORT=$((PORT + 1000))
PUSH_PORT=8085
SCRATCH="${ADMIN_SITE_SCRATCH:-/tmp/meltaro-admin-site}"
export MEMBER_SITE_DATA="${MEMBER_SITE_DATA:-$ROOT/004_WellaRenCommonBackgroundControll/App_Data}"
export MONO_IOMAP=all
# Each instance compiles its views in its own temporary folder (Mono's default is shared by every site in the folder).
export TMPDIR="$SCRATCH/tmp"
mkdir -p "$TMPDIR"
DB="$MEMBER_SITE_DATA/ZCEntities.db"

stop() {
  for name in nginx fastcgi push; do
    if [ -f "$SCRATCH/$name.pid" ]; then
      kill "$(cat "$SCRATCH/$name.pid")" 2>/dev/null || true
      rm -f "$SCRATCH/$name.pid"
    fi
  done
}

build() {
  local dll="$SITE/bin/MeltaRo.P2P.Site.Background.dll"
  if [ ! -f "$dll" ] || [ -n "$(find "$ROOT" \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll" \
      -not -path '*/obj/*' -not -path '*/bin/*' -not -path "$ROOT/tests/*" -print -quit)" ]; then
    echo "building the admin site..."
    dotnet build "$SITE/MeltaRo.P2P.Site.Background.csproj" -nologo -v q
  fi
}

database() {
  mkdir -p "$MEMBER_SITE_DATA"
  if [ ! -f "$DB" ]; then
    echo "creating $DB from db/schema.sql"
    sqlite3 "$DB" < "$ROOT/db/schema.sql"
  fi
  # Files the admin imports (Excel) and uploads are saved under the site.
  mkdir -p "$SITE/Upload/Excel" "$SITE/UploadFile"
}

serve() {
  mkdir -p "$SCRATCH/nginx-tmp"
  stop
  python3 "$ROOT/stubs/PartnerPush/partner_push.py" "$PUSH_PORT" "$SCRATCH/pushed.txt" >>"$SCRATCH/stubs.log" 2>&1 &
  echo $! >"$SCRATCH/push.pid"
  (cd "$SCRATCH" && exec fastcgi-mono-server4 "/applications=/:$SITE/" "/socket=tcp:127.0.0.1:$FCGI_PORT" \
    "/logfile=$SCRATCH/fastcgi.log" /loglevels=Standard) >>"$SCRATCH/fastcgi.out" 2>&1 &
  echo $! >"$SCRATCH/fastcgi.pid"
  cat >"$SCRATCH/nginx.conf" <<NGINX
worker_processes 1;
daemon off;
pid $SCRATCH/nginx.pid;
error_log $SCRATCH/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $SCRATCH/nginx-access.log;
  client_max_body_size 5m;
  client_body_temp_path $SCRATCH/nginx-tmp/body;
  fastcgi_temp_path $SCRATCH/nginx-tmp/fastcgi;
  proxy_temp_path $SCRATCH/nginx-tmp/proxy;
  uwsgi_temp_path $SCRATCH/nginx-tmp/uwsgi;
  scgi_temp_path $SCRATCH/nginx-tmp/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
NGINX
  nginx -p "$SCRATCH" -e "$SCRATCH/nginx-error.log" -c "$SCRATCH/nginx.conf" >>"$SCRATCH/nginx.out" 2>&1 &
  # nginx writes its own pid file; $! is kept until it has.
  echo $! >"$SCRATCH/nginx.pid"
}

wait_ready() {
  for _ in $(seq 1 180); do
    if curl -sf -o /dev/null -m 60 "http://127.0.0.1:$PORT/Account/Login"; then
      echo "admin site: http://127.0.0.1:$PORT/  (first run: http://127.0.0.1:$PORT/Account/Install makes admin / 000000;" \
        "pushed projects: $SCRATCH/pushed.txt)"
      return 0
    fi
    sleep 1
  done
  echo "the admin site did not answer; see $SCRATCH/fastcgi.log and $SCRATCH/nginx-error.log" >&2
  return 1
}

case "${1:-run}" in
  stop) stop ;;
  start) build; database; serve; wait_ready ;;
  run)
    build; database; serve
    trap stop EXIT INT TERM
    wait_ready
    wait
    ;;
  *) echo "usage: $0 [run|start|stop]" >&2; exit 2 ;;
esac
