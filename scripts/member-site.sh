#!/usr/bin/env bash
# Serves the member site (004) on 127.0.0.1: builds it if needed, makes the database from db/schema.sql when
# absent, points the database's SMS and SMTP gateway rows at the local stand-ins, starts the stand-ins
# (stubs/Sms, stubs/Mail, stubs/Alipay) unless they already answer (the admin site's script started them),
# mono-fastcgi-server4 and nginx (its own config under a scratch folder).
#
#   scripts/member-site.sh [run]   serve in the foreground until Ctrl-C
#   scripts/member-site.sh start   serve in the background; returns once the home page answers
#   scripts/member-site.sh stop    stop what `start` started
#
# Environment: MEMBER_SITE_PORT (8081; FastCGI uses PORT+1000, the SMS stand-in PORT+1, Alipay PORT+2, SMTP PORT-56:
# 8082, 8083 and 8025, where 004's Web.config points; the site is given the others through its environment),
# MEMBER_SITE_SCRATCH (/tmp/wellaren-member-site: nginx files, logs, sms.txt, mail/),
# MEMBER_SITE_DATA (the folder of ZCEntities.db; 004's App_Data).
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
SITE="$ROOT/004_WellaRenCommonBackgroundControll"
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
  # The parts the site is built from (004 and what it references).
  local parts=("$SITE" "$ROOT"/00[2356]_* "$ROOT/WellaRen.Common.Test" "$ROOT/stubs/SqlServer" "$ROOT/stubs/AutoMapper")
  if [ ! -f "$dll" ] || [ -n "$(find "${parts[@]}" \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll" \
      -not -path '*/obj/*' -not -path '*/bin/*' -print -quit)" ]; then
    echo "building the member site..."
    dotnet build "$SITE/WellaRen.Common.Background.csproj" -nologo -v q
    touch "$dll"
  fi
}

database() {
  site_database "$DB"
  # What the member jobs read and a new database lacks (the admin site edits but does not add these): the SMS and
  # mail templates (TypeId, ModeId), the points for registering (2) and for binding an e-mail (4), the sign-up red
  # packet setting (money-minimum-count-months-flag), one bank for the card forms and the home page's base counts.
  sqlite3 "$DB" <<'SQL'
WITH t(TypeId, ModeId, Theme, Contents) AS (VALUES (6, 1, NULL, '<p>您的注册验证码是{0}</p>'), (1, 1, NULL, '<p>{0}，欢迎您注册</p>'),
  (5, 1, NULL, '<p>{0}，您的登录密码已于{1}修改</p>'), (4, 1, NULL, '<p>{0}，您找回密码的验证码是{1}</p>'), (4, 2, '找回密码', '{0}，您找回密码的验证码是{1}'))
INSERT INTO MessageCore (TypeId, ModeId, Contents, IsEnable, AddTime, Theme)
  SELECT TypeId, ModeId, Contents, 1, datetime('now'), Theme FROM t WHERE NOT EXISTS (SELECT 1 FROM MessageCore m WHERE m.TypeId = t.TypeId AND m.ModeId = t.ModeId);
WITH r(PointEnum, Point, Name) AS (VALUES (2, 10, '注册'), (4, 10, '邮箱认证'))
INSERT INTO UserPointRule (PointEnum, Point, Name, IsDeleted, AddDate)
  SELECT PointEnum, Point, Name, 0, datetime('now') FROM r WHERE NOT EXISTS (SELECT 1 FROM UserPointRule u WHERE u.PointEnum = r.PointEnum);
INSERT INTO SysSetting (SettingName, [Default], RedPacketSwitch, RedPacketConfigByWeb, IsDeleted, AddDate)
  SELECT '注册红包', 1, 1, '10-100-1-3-true', 0, datetime('now') WHERE NOT EXISTS (SELECT 1 FROM SysSetting);
INSERT INTO BandManager (CutName, Name, IsEnbale, Rate, Sort, IsDeleted, AddDate)
  SELECT 'ICBC', '工商银行', 0, 0, 1, 0, datetime('now') WHERE NOT EXISTS (SELECT 1 FROM BandManager);
INSERT INTO SetIndexBaseNumber (AllProjectCount, AllPeopleCount, AllPreProjectMoney, AllSuccessProjectMoney)
  SELECT 0, 0, 0, 0 WHERE NOT EXISTS (SELECT 1 FROM SetIndexBaseNumber);
SQL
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
