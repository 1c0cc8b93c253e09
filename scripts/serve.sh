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

# site_database DB: makes the database file DB from db/schema.sql when absent.
site_database() {
  mkdir -p "$(dirname "$1")"
  if [ ! -f "$1" ]; then
    echo "creating $1 from db/schema.sql"
    sqlite3 "$1" < "$ROOT/db/schema.sql"
  fi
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
