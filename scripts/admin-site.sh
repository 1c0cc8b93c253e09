#!/usr/bin/env bash
# Serves the admin site (MeltaRo.P2P.Site.Background) on 127.0.0.1: builds it if needed, makes the database from db/schema.sql when
# absent (the member site's database file: both sites use one), adds the rows of db/seed.sql it lacks, points the
# database's SMS and SMTP gateway rows at the member site's stand-ins and starts them (stubs/Sms, stubs/Mail)
# unless they already answer (the member site's script started them), starts the partner push stand-in
# (stubs/PartnerPush), mono-fastcgi-server4 and nginx (its own config under a scratch folder).
#
#   scripts/admin-site.sh [run]   serve in the foreground until Ctrl-C
#   scripts/admin-site.sh start   serve in the background; returns once the sign-in page answers
#   scripts/admin-site.sh stop    stop what `start` started
#
# Environment: ADMIN_SITE_PORT (8084; FastCGI uses PORT+1000, the partner push stand-in PORT+1: 8085, where MeltaRo.P2P.Site.Background's
# Web.config points), MEMBER_SITE_PORT (8081: the SMS and SMTP stand-ins are the member site's, PORT+1 and PORT-56:
# 8082 and 8025, where MeltaRo.P2P.Site.Background's Web.config points; the site is given the others through its environment),
# ADMIN_SITE_SCRATCH (/tmp/meltaro-admin-site: nginx files, logs, pushed.txt, and sms.txt and mail/ when this
# script started those stand-ins), MEMBER_SITE_DATA (the folder of ZCEntities.db; WellaRen.Common.Background's App_Data).
# The trial: /Account/Install creates the administrator admin / 000000 when there is none.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
SITE="$ROOT/MeltaRo.P2P.Site.Background"
PORT="${ADMIN_SITE_PORT:-8084}"
FCGI_PORT=$((PORT + 1000))
PUSH_PORT=$((PORT + 1))
SCRATCH="${ADMIN_SITE_SCRATCH:-/tmp/meltaro-admin-site}"
export MEMBER_SITE_DATA="${MEMBER_SITE_DATA:-$ROOT/WellaRen.Common.Background/App_Data}"
export MONO_IOMAP=all
# Each instance compiles its views in its own temporary folder (Mono's default is shared by every site in the folder).
export TMPDIR="$SCRATCH/tmp"
mkdir -p "$TMPDIR"
DB="$MEMBER_SITE_DATA/ZCEntities.db"
. "$ROOT/scripts/serve.sh"
site_standin_ports "${MEMBER_SITE_PORT:-8081}"

stop() {
  site_stop "$SCRATCH" nginx fastcgi push smtp sms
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
  mkdir -p "$SCRATCH/mail"
  stop
  site_standin "$SCRATCH" sms "$SMS_PORT" Sms/sms_gateway.py "$SCRATCH/sms.txt"
  site_standin "$SCRATCH" smtp "$SMTP_PORT" Mail/smtp_server.py "$SCRATCH/mail"
  site_standin "$SCRATCH" push "$PUSH_PORT" PartnerPush/partner_push.py "$SCRATCH/pushed.txt"
  # The site's settings (ConfigHelper.GetAppSettings) and SMTP port (Global.asax) name this run's stand-ins.
  export APPSETTING_SmsInterface="http://127.0.0.1:$SMS_PORT/sms.aspx"
  export APPSETTING_PushProductUrl="http://127.0.0.1:$PUSH_PORT/push/project"
  export APPSETTING_PushCsaiUrl="http://127.0.0.1:$PUSH_PORT/csai/project"
  export SMTP_PORT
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
