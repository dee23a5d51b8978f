#!/usr/bin/env bash
# Builds FurnyishStore and serves it on http://127.0.0.1:$PORT/ (PORT defaults to 8080) until stopped.
# The database is made from src/Models/schema.sql when it is missing.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
dotnet build src -nologo -v q
mkdir -p src/App_Data src/ProductImages
[ -f src/App_Data/furnyishStoreDB.sdf ] || sqlite3 src/App_Data/furnyishStoreDB.sdf < src/Models/schema.sql
run=$(mktemp -d)
sed "s|@RUN@|$run|g; s|@ROOT@|$PWD/src|; s|@PORT@|$PORT|; s|@FASTCGI_PORT@|$((PORT + 1))|" nginx.conf > "$run/nginx.conf"
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:$((PORT + 1)) &
fastcgi=$!
nginx -c "$run/nginx.conf" &
nginx=$!
trap 'kill $fastcgi $nginx; rm -rf "$run"' EXIT
echo "FurnyishStore: http://127.0.0.1:$PORT/"
wait
