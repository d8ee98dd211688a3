#!/bin/bash
# Starts the program: nginx on 127.0.0.1:$PORT in front of fastcgi-mono-server4 on PORT+1.
set -e
cd "$(dirname "$0")"
SRC=$(pwd)/src
mkdir -p "${DATA_DIR:=src/App_Data}" src/Arquivos
export DATA_DIR=$(realpath "$DATA_DIR")
for f in src/Databases/*.sql; do
  db="$DATA_DIR/$(basename "$f" .sql).db"
  [ -e "$db" ] || sqlite3 "$db" < "$f"
done
PORT=${PORT:-8080}
FCGI=$((PORT + 1))
RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/error.log;
daemon off;
events {}
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_body_temp_path $RUN/body;
  fastcgi_temp_path $RUN/fastcgi;
  proxy_temp_path $RUN/proxy;
  uwsgi_temp_path $RUN/uwsgi;
  scgi_temp_path $RUN/scgi;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$PORT;
    root $SRC;
    index Default.aspx;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_index Default.aspx;
    }
  }
}
CONF
trap 'kill $NG $FC 2>/dev/null; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$SRC"/ /socket=tcp:127.0.0.1:$FCGI &
FC=$!
nginx -p "$RUN" -e "$RUN/error.log" -c "$RUN/nginx.conf" &
NG=$!
echo "Program running at http://127.0.0.1:$PORT/"
wait -n
