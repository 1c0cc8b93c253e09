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
. "$ROOT/scripts/serve.sh"

stop() {
  site_stop "$SCRATCH" nginx fastcgi push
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
  site_database "$DB"
  # Files the admin imports (Excel) and uploads are saved under the site.
  mkdir -p "$SITE/Upload/Excel" "$SITE/UploadFile"
}

serve() {
  stop
  python3 "$ROOT/stubs/PartnerPush/partner_push.py" "$PUSH_PORT" "$SCRATCH/pushed.txt" >>"$SCRATCH/stubs.log" 2>&1 &
  echo $! >"$SCRATCH/push.pid"
  site_serve "$SITE" "$PORT" "$FCGI_PORT" "$SCRATCH" "$TMPDIR" 5m
}

ready() {
  curl -sf -o /dev/null -m 60 "http://127.0.0.1:$PORT/Account/Login" || return 1
  echo "admin site: http://127.0.0.1:$PORT/  (first run: http://127.0.0.1:$PORT/Account/Install makes admin / 000000;" \
    "pushed projects: $SCRATCH/pushed.txt)"
}

wait_ready() {
  site_wait admin "$SCRATCH" ready
}

site_main "$@"
