#!/bin/bash
# Builds the site, makes its database from src/App_Data/blog.sql when it is missing and serves it
# through nginx and fastcgi-mono-server4 on http://127.0.0.1:PORT/ (PORT=8080 unless given) until stopped.
# SITE names another copy of the built src folder to serve (the tests use one with a database of its own).
set -e
cd "$(dirname "$0")"
PORT=${1:-${PORT:-8080}}
SITE=$(realpath "${SITE:-src}")
dotnet build src -nologo -v q
[ -f "$SITE/App_Data/blog.db" ] || sqlite3 "$SITE/App_Data/blog.db" < src/App_Data/blog.sql
RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((PORT + 1000));
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$((PORT + 1000)) &
MONO=$!
nginx -c "$RUN/nginx.conf" &
NGINX=$!
trap 'kill $MONO $NGINX 2>/dev/null; rm -rf "$RUN"' EXIT
echo "Serving http://127.0.0.1:$PORT/"
wait -n
