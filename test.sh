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
head -c 3000 /dev/urandom > "$app/one.jpg"; head -c 2000 /dev/urandom > "$app/two.jpg"
add() { req $B/Admin/addItems -F ItemName="$1" -F ItemPrice=$2 -F ItemDescription=Sturdy -F ItemType=$3 -F ItemSubType=$4 -F ItemQuantity=5 -F image=@"$app/$5.jpg"; }

req -d 'name=Ann&email=ann@example.org&phone=555&message=Hello' $B/Home/contactUs
t "contact form is stored" '[ "$(sqlite3 "$db" "select Name,Email,Phone,Message from ContactTable")" = "Ann|ann@example.org|555|Hello" ] && [ $code = 200 ]'

req -d 'firstName=Zoe&lastName=Ray&email=z@example.org&phone=1&gender=F&password=pw&confirmPassword=pw' $B/Home/Signup
req -d 'firstName=Zoe&password=bad' $B/Home/loginAccount; t "wrong password signs nobody in" '! has "Hello, Zoe"'
req -d 'firstName=Zoe&password=pw' $B/Home/loginAccount; t "sign in shows first name; password is stored hashed" 'has "Hello, Zoe" && ! sqlite3 -line "$db" "select Password, ConfirmPassword from furnyishStoreTable" | grep -q "= pw$"'

add "Oak Stool" 1000 Stool Bar one; add "Blue Sofa" 12000 Sofa Living two; req $B/Admin/items
t "added item is listed with its image" 'has "Oak Stool - 1000 (Stool, Bar) x 5" && cmp -s <(curl -s $B/ProductImages/1.jpg) "$app/one.jpg"'
req $B/Admin/UpdateOK -F Id=1 -F ItemName="Oak Chair" -F ItemPrice=1500 -F ItemDescription=Solid -F ItemType=Chair -F ItemSubType=Dining -F ItemQuantity=4 -F image=@"$app/two.jpg"
t "update lands on a page" '[ $code = 200 ]'
req $B/Admin/items
t "update changes fields and image" 'has "Oak Chair - 1500 (Chair, Dining) x 4" && cmp -s <(curl -s $B/ProductImages/1.jpg) "$app/two.jpg"'

req $B/Admin/addToDisplay/1; req $B/Admin/displayItems; t "display item is listed" 'has "Oak Chair"'
req $B/; t "home shows display items only" 'has "/ProductImages/1.jpg" && has "Oak Chair" && ! has "Blue Sofa"'

req $B/Home/products; t "products lists all" 'has "Oak Chair" && has "Blue Sofa"'
req "$B/Home/products?search=Chair"; t "search matches type" 'has "Oak Chair" && ! has "Blue Sofa"'
req "$B/Home/products?search=Living"; t "search matches subtype" 'has "Blue Sofa" && ! has "Oak Chair"'
req $B/Home/single/2; t "single shows item and cart form" 'has "<h2>Blue Sofa" && has "addToCart" && has "name=\"FID\" value=\"2\""'

req -d 'FID=1&ItemQuantity=2&ItemType=Cart' $B/Home/addToCart; req -d 'FID=2&ItemQuantity=1&ItemType=Cart' $B/Home/addToCart
req $B/Home/cart
t "cart sums orders" 'has "Oak Chair - 1500 x 2" && has "Blue Sofa - 12000 x 1" && has "quantity: 3" && has "Total: 15000" && has "charges: 300" && has "sum: 15300"'
req $B/Home/deleteFromCart/1; t "removing from cart leaves the rest" 'has "Blue Sofa" && ! has "Oak Chair" && has "quantity: 1"'

req $B/Home/account; t "sign-up, sign-in and contact forms" 'has confirmPassword && req $B/Home/login && has loginAccount && req $B/Home/contact && has contactUs'

req $B/Admin/DeleteDisplayItem/1; req $B/Admin/displayItems; t "deleted display item leaves display items and home" '! has "Oak Chair" && req $B/ && ! has "Oak Chair"'
req $B/Admin/Delete/2; req $B/Admin/items; t "deleted item leaves items" '! has "Blue Sofa" && has "Oak Chair"'
ok=0; for p in blank buttons charts error404 grids icons inbox inboxDetails login maps portlet price product signup typography; do
  req $B/Admin/$p; [ $code = 200 ] && has "<h2>$p</h2>" && ok=$((ok + 1)); done
t "template pages" '[ $ok = 15 ]'
req $B/Home/logout; t "logout signs out" '! has "Hello, Zoe" && has "/Home/login"'
req $B/Admin/Delete/1; t "signed-out visitor can't delete items" '[ $(sqlite3 "$db" "select count(*) from FurnitureTable") = 1 ]'

kill $server; wait $server; rm -rf "$app"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
