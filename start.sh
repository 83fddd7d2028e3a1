#!/usr/bin/env bash
# Builds the stubs, creates the database when it is missing and serves src/ on 127.0.0.1:${PORT:-8080}
# (fastcgi-mono-server4 behind nginx). Run again to restart.
set -eu
cd "$(dirname "$0")"
PORT=${PORT:-8080}
RUN=$PWD/.run
dotnet build stubs -nologo -v q
mkdir -p src/Tempdb "$RUN"
[ -f src/App_Data/lookup.db ] || sqlite3 src/App_Data/lookup.db < src/App_Data/schema.sql
[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
pkill -f "fastcgi-mono-server4.exe /applications=/:$PWD/src/" || true
up() { (exec 3<>/dev/tcp/127.0.0.1/$((PORT + 1))) 2>/dev/null; }
for i in $(seq 30); do up || break; sleep 1; done
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$PORT;
    root $PWD/src;
    location / {
      fastcgi_pass 127.0.0.1:$((PORT + 1));
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:$PWD/src/ /socket=tcp:127.0.0.1:$((PORT + 1)) > "$RUN/fastcgi.log" 2>&1 &
nginx -c "$RUN/nginx.conf"
for i in $(seq 60); do up && break; sleep 1; done
echo "Serving http://127.0.0.1:$PORT/LookUp.aspx"
