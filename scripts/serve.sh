# shellcheck shell=bash
# What scripts/member-site.sh and scripts/admin-site.sh share (they source this file after setting ROOT): one site
# served on 127.0.0.1 by fastcgi-mono-server4 and nginx, each with its config, pid, log and temporary files under the
# site's scratch folder. Each script defines stop, build, database, serve and wait_ready, then calls site_main.

# site_stop SCRATCH NAME...: stops the processes whose ids are in SCRATCH/NAME.pid.
site_stop() {
  local scratch="$1" name
  shift
  for name in "$@"; do
    if [ -f "$scratch/$name.pid" ]; then
      kill "$(cat "$scratch/$name.pid")" 2>/dev/null || true
      rm -f "$scratch/$name.pid"
    fi
  done
}

# site_standin_ports MEMBER_PORT: the stand-in ports of the member site on MEMBER_PORT, which the admin site shares:
# SMS_PORT (PORT+1), ALIPAY_PORT (PORT+2) and SMTP_PORT (PORT-56); 8082, 8083 and 8025 for the default 8081.
site_standin_ports() {
  SMS_PORT=$(($1 + 1))
  ALIPAY_PORT=$(($1 + 2))
  SMTP_PORT=$(($1 - 56))
}

# site_standin SCRATCH NAME PORT SCRIPT ARGS...: starts stubs/SCRIPT on PORT (its id in SCRATCH/NAME.pid) unless
# something already answers there (the stand-in the other site's script started).
site_standin() {
  local scratch="$1" name="$2" port="$3" script="$4"
  shift 4
  if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
    echo "$name: port $port already answers; using it"
    return 0
  fi
  python3 "$ROOT/stubs/$script" "$port" "$@" >>"$scratch/stubs.log" 2>&1 &
  echo $! >"$scratch/$name.pid"
}

# site_database DB: makes the database file DB from db/schema.sql when absent, points its SMS gateway and SMTP
# server rows (record 1, which both sites read) at the stand-ins on SMS_PORT and SMTP_PORT and adds the rows of
# db/seed.sql that it lacks.
site_database() {
  mkdir -p "$(dirname "$1")"
  if [ ! -f "$1" ]; then
    echo "creating $1 from db/schema.sql"
    sqlite3 "$1" < "$ROOT/db/schema.sql"
  fi
  sqlite3 "$1" <<SQL
.parameter init
.parameter set :sms "'http://127.0.0.1:$SMS_PORT/sms.aspx'"
.parameter set :smtp "'127.0.0.1'"
.parameter set :port $SMTP_PORT
INSERT OR IGNORE INTO SMSConfiguration (Id, EnterpriseId, Account, PassWord, Interface) VALUES (1, 'local', 'local', 'local', :sms);
UPDATE SMSConfiguration SET Interface = :sms WHERE Id = 1;
INSERT OR IGNORE INTO EmailConfiguration (Id, SMTPService, SMTPPort, EmailAccount, EmailPassWord, EmailNikeName) VALUES (1, :smtp, :port, 'noreply@shop.example', 'local', 'site');
UPDATE EmailConfiguration SET SMTPService = :smtp, SMTPPort = :port WHERE Id = 1;
SQL
  sqlite3 "$1" < "$ROOT/db/seed.sql"
}

# site_serve SITE PORT FCGI_PORT SCRATCH TMP [MAX_BODY]: starts fastcgi-mono-server4 on FCGI_PORT with TMPDIR=TMP
# (ASP.NET compiles Global.asax and the views there) and nginx on PORT (requests up to MAX_BODY, nginx's 1m by default).
site_serve() {
  local site="$1" port="$2" fcgi_port="$3" scratch="$4" tmp="$5" max_body="${6:-1m}"
  mkdir -p "$scratch/nginx-tmp"
  (cd "$scratch" && TMPDIR="$tmp" exec fastcgi-mono-server4 "/applications=/:$site/" "/socket=tcp:127.0.0.1:$fcgi_port" \
    "/logfile=$scratch/fastcgi.log" /loglevels=Standard) >>"$scratch/fastcgi.out" 2>&1 &
  echo $! >"$scratch/fastcgi.pid"
  cat >"$scratch/nginx.conf" <<NGINX
worker_processes 1;
daemon off;
pid $scratch/nginx.pid;
error_log $scratch/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $scratch/nginx-access.log;
  client_max_body_size $max_body;
  client_body_temp_path $scratch/nginx-tmp/body;
  fastcgi_temp_path $scratch/nginx-tmp/fastcgi;
  proxy_temp_path $scratch/nginx-tmp/proxy;
  uwsgi_temp_path $scratch/nginx-tmp/uwsgi;
  scgi_temp_path $scratch/nginx-tmp/scgi;
  server {
    listen 127.0.0.1:$port;
    root $site;
    # The sites send text/html without a charset; their pages and answers are UTF-8.
    charset utf-8;
    location / {
      fastcgi_pass 127.0.0.1:$fcgi_port;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
NGINX
  nginx -p "$scratch" -e "$scratch/nginx-error.log" -c "$scratch/nginx.conf" >>"$scratch/nginx.out" 2>&1 &
  # nginx writes its own pid file; $! is kept until it has.
  echo $! >"$scratch/nginx.pid"
}

# site_wait NAME SCRATCH READY: runs the function READY once a second until it succeeds (up to 180 times).
site_wait() {
  local _
  for _ in $(seq 1 180); do
    if "$3"; then
      return 0
    fi
    sleep 1
  done
  echo "the $1 site did not answer; see $2/fastcgi.log and $2/nginx-error.log" >&2
  return 1
}

# site_main [run|start|stop]: what both scripts do with their argument.
site_main() {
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
}
