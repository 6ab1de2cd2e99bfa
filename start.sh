#!/usr/bin/env bash
# Starts Minedor on 127.0.0.1: the mail sink, fastcgi-mono-server4 and nginx in front of it.
# Usage: ./start.sh [port]          (port: argument, or $PORT, default 8080)
# Other settings: WEB_ROOT (default ./web), RUN_DIR (logs, sockets, mail; default $WEB_ROOT/../run/<port>),
#                 FCGI_PORT (default port+1), SMTP_PORT (default 2525).
# The database web/App_Data/minedor.db is made from web/App_Data/minedor.sql when it is missing.
# Ctrl-C or TERM stops all it started.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
PORT=${1:-${PORT:-8080}}
WEB_ROOT=$(cd "${WEB_ROOT:-$here/web}" && pwd)
FCGI_PORT=${FCGI_PORT:-$((PORT + 1))}
SMTP_PORT=${SMTP_PORT:-2525}
RUN_DIR=${RUN_DIR:-$WEB_ROOT/../run/$PORT}
mkdir -p "$RUN_DIR"
RUN_DIR=$(cd "$RUN_DIR" && pwd)

[ -f "$WEB_ROOT/bin/Minedor.dll" ] || { echo "web/bin/Minedor.dll is missing: run 'dotnet build Minedor.csproj' first" >&2; exit 1; }

db="$WEB_ROOT/App_Data/minedor.db"
if [ ! -f "$db" ]; then
  sqlite3 "$db" < "$WEB_ROOT/App_Data/minedor.sql"
  sqlite3 "$db" "UPDATE Parameter SET ParamValue='$SMTP_PORT' WHERE ParamName='EmailSmtpPort';" 2>/dev/null || true
  echo "created $db"
fi
# the folder admin/sqldbbackup.aspx (SQL Server mode) lists its backups in, and the one uploads are saved in
mkdir -p "$WEB_ROOT/sqlbackup" "$WEB_ROOT/upload"
# the stand-in forum database
[ -f "$WEB_ROOT/App_Data/dvbbs.db" ] || sqlite3 "$WEB_ROOT/App_Data/dvbbs.db" < "$WEB_ROOT/App_Data/dvbbs.sql"

pids=()
stop() {
  trap - INT TERM EXIT
  for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done
  wait 2>/dev/null || true
}
trap 'stop; exit 0' INT TERM
trap stop EXIT

# mail sink: every mail the site sends lands in $RUN_DIR/mail (a Maildir)
rm -rf "$RUN_DIR/mail"
/usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$SMTP_PORT" -c aiosmtpd.handlers.Mailbox "$RUN_DIR/mail" \
  > "$RUN_DIR/smtp.log" 2>&1 &
pids+=($!)

fastcgi-mono-server4 "/applications=/:$WEB_ROOT" "/socket=tcp:127.0.0.1:$FCGI_PORT" \
  > "$RUN_DIR/fastcgi.log" 2>&1 &
pids+=($!)

mkdir -p "$RUN_DIR/nginx"
cat > "$RUN_DIR/nginx.conf" <<EOF
daemon off;
worker_processes 1;
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/nginx-error.log;
events { worker_connections 256; }
http {
  include /etc/nginx/mime.types;
  access_log $RUN_DIR/nginx-access.log;
  client_body_temp_path $RUN_DIR/nginx/body;
  fastcgi_temp_path $RUN_DIR/nginx/fastcgi;
  proxy_temp_path $RUN_DIR/nginx/proxy;
  uwsgi_temp_path $RUN_DIR/nginx/uwsgi;
  scgi_temp_path $RUN_DIR/nginx/scgi;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$PORT;
    root $WEB_ROOT;
    index default.aspx index.html;
    location ~* ^/(bin|App_Data)/ { deny all; }
    # the category pages link the admin category list both as TaskCatList.aspx and as taskcatlist.aspx
    location = /admin/taskcatlist.aspx { return 302 /admin/TaskCatList.aspx; }
    # the code links these pages in another case than their files (IIS ignores case)
    location = /Userinfo.aspx { return 302 /userinfo.aspx\$is_args\$args; }
    location = /Iasklist.aspx { return 302 /iasklist.aspx\$is_args\$args; }
    location = /Presentlist.aspx { return 302 /presentlist.aspx\$is_args\$args; }
    location ~* \.(aspx|ashx|asmx|axd)\$ {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
EOF
nginx -c "$RUN_DIR/nginx.conf" -e "$RUN_DIR/nginx-error.log" &
pids+=($!)

echo "Minedor: http://127.0.0.1:$PORT/   (admin: http://127.0.0.1:$PORT/admin/login.aspx; mail in $RUN_DIR/mail)"
wait -n "${pids[@]}" || true
