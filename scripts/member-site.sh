#!/usr/bin/env bash
# Serves the member site (WellaRen.Common.Background) on 127.0.0.1: builds it if needed, makes the database from db/schema.sql when
# absent, points the database's SMS and SMTP gateway rows at the local stand-ins and adds the rows of db/seed.sql
# it lacks (templates, point rules, prizes, settings: scripts/serve.sh, site_database), starts the stand-ins
# (stubs/Sms, stubs/Mail, stubs/Alipay) unless they already answer (the admin site's script started them),
# mono-fastcgi-server4 and nginx (its own config under a scratch folder).
#
#   scripts/member-site.sh [run]   serve in the foreground until Ctrl-C
#   scripts/member-site.sh start   serve in the background; returns once the home page answers
#   scripts/member-site.sh stop    stop what `start` started
#
# Environment: MEMBER_SITE_PORT (8081; FastCGI uses PORT+1000, the SMS stand-in PORT+1, Alipay PORT+2, SMTP PORT-56:
# 8082, 8083 and 8025, where WellaRen.Common.Background's Web.config points; the site is given the others through its environment),
# MEMBER_SITE_SCRATCH (/tmp/wellaren-member-site: nginx files, logs, sms.txt, mail/),
# MEMBER_SITE_DATA (the folder of ZCEntities.db; WellaRen.Common.Background's App_Data).
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
SITE="$ROOT/WellaRen.Common.Background"
PORT="${MEMBER_SITE_PORT:-8081}"
FCGI_PORT=$((PORT + 1000))
SCRATCH="${MEMBER_SITE_SCRATCH:-/tmp/wellaren-member-site}"
export MEMBER_SITE_DATA="${MEMBER_SITE_DATA:-$SITE/App_Data}"
export MONO_IOMAP=all
DB="$MEMBER_SITE_DATA/ZCEntities.db"
. "$ROOT/scripts/serve.sh"
site_standin_ports "$PORT"

stop() {
  site_stop "$SCRATCH" nginx fastcgi alipay smtp sms
}

build() {
  local dll="$SITE/bin/WellaRen.Common.Background.dll"
  # The parts the site is built from (WellaRen.Common.Background and what it references).
  local parts=("$SITE" "$ROOT"/WellaRen.Common.{RepositoryBase,Application,Models,Repository,Test} "$ROOT/stubs/SqlServer" "$ROOT/stubs/AutoMapper")
  if [ ! -f "$dll" ] || [ -n "$(find "${parts[@]}" \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll" \
      -not -path '*/obj/*' -not -path '*/bin/*' -print -quit)" ]; then
    echo "building the member site..."
    dotnet build "$SITE/WellaRen.Common.Background.csproj" -nologo -v q
    touch "$dll"
  fi
}

database() {
  site_database "$DB"
}

serve() {
  mkdir -p "$SCRATCH/mail"
  stop
  site_standin "$SCRATCH" sms "$SMS_PORT" Sms/sms_gateway.py "$SCRATCH/sms.txt"
  site_standin "$SCRATCH" smtp "$SMTP_PORT" Mail/smtp_server.py "$SCRATCH/mail"
  site_standin "$SCRATCH" alipay "$ALIPAY_PORT" Alipay/alipay_gateway.py
  # ASP.NET compiles Global.asax and the views under $TMPDIR; a folder of this run's own keeps two servers of
  # the same site (a person's and a test's) and a server's leftovers from spoiling each other's.
  rm -rf "$SCRATCH/aspnet-tmp" && mkdir -p "$SCRATCH/aspnet-tmp"
  # The site's settings (Config.GetAppSettings) and SMTP port (Global.asax) name this run's stand-ins.
  export APPSETTING_SmsInterface="http://127.0.0.1:$SMS_PORT/sms.aspx"
  export APPSETTING_AlipayGateway="http://127.0.0.1:$ALIPAY_PORT/gateway.do?"
  export SMTP_PORT
  site_serve "$SITE" "$PORT" "$FCGI_PORT" "$SCRATCH" "$SCRATCH/aspnet-tmp"
}

ready() {
  # Any answer of the site itself will do; 000/502/503/504 mean FastCGI is not listening yet.
  case "$(curl -s -o /dev/null -m 120 -w '%{http_code}' "http://127.0.0.1:$PORT/" || true)" in
    000|502|503|504) return 1 ;;
  esac
  echo "member site: http://127.0.0.1:$PORT/  (SMS sent: $SCRATCH/sms.txt, mail: $SCRATCH/mail/mail.log)"
}

wait_ready() {
  site_wait member "$SCRATCH" ready
}

site_main "$@"
