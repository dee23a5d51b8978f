#!/usr/bin/env bash
# Builds and starts a copy of FurnyishStore with run.sh, on its own port with a fresh database, and drives it over HTTP.
cd "$(dirname "$0")"
app=$(mktemp -d)
git ls-files -co --exclude-standard -z | xargs -0 cp --parents -t "$app"
export PORT=${TEST_PORT:-8090}
"$app/run.sh" > "$app/log" 2>&1 &
server=$!
B=http://127.0.0.1:$PORT
db="$app/src/App_Data/furnyishStoreDB.sdf"
pass=0 fail=0
req() { body=$(curl -s -L -b "$app/jar" -c "$app/jar" -w '\n%{http_code}' "$@"); code=${body##*$'\n'}; }
has() { grep -q -- "$1" <<<"$body"; }
t() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
for i in $(seq 120); do req $B/; [ "$code" = 200 ] && break; sleep 1; done

req -d 'name=Ann&email=ann@example.org&phone=555&message=Hello' $B/Home/contactUs
t "contact form is stored" '[ "$(sqlite3 "$db" "select Name,Email,Phone,Message from ContactTable")" = "Ann|ann@example.org|555|Hello" ] && [ $code = 200 ]'

kill $server; wait $server; rm -rf "$app"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
