#!/bin/bash
# ./run.sh test   installs what is missing, starts MariaDB with the schema, builds, runs the tests
#                 and one load of the site; prints "N passed, N failed" last.
# ./run.sh start  the same MariaDB and build, then serves the site on http://127.0.0.1:8080/ until Ctrl+C.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/.run
WEB=$ROOT/CodeBuilderWeb/src
ME=$(id -un)
SQL="mariadb --no-defaults --socket=$RUN/db/sock -u $ME"

install() {
    local missing=""
    command -v mono >/dev/null || missing="$missing mono-complete"
    command -v fastcgi-mono-server4 >/dev/null || missing="$missing mono-fastcgi-server4"
    command -v nginx >/dev/null || missing="$missing nginx-light"
    command -v mariadbd >/dev/null || missing="$missing mariadb-server"
    if [ -n "$missing" ]; then
        local sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
        $sudo apt-get update -q
        DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -q $missing
    fi
}

# A private MariaDB on 127.0.0.1:3307 in .run/db, as Config.xml names it
database() {
    mkdir -p "$RUN"
    [ -d "$RUN/db" ] || mariadb-install-db --no-defaults --user="$ME" --datadir="$RUN/db" >"$RUN/db-install.log"
    if ! $SQL -e "SELECT 1" >/dev/null 2>&1; then
        mariadbd --no-defaults --user="$ME" --datadir="$RUN/db" --socket="$RUN/db/sock" --port=3307 \
            --bind-address=127.0.0.1 --pid-file="$RUN/db/pid" --character-set-server=utf8mb4 >"$RUN/db.log" 2>&1 &
        DB_PID=$!
        for i in $(seq 60); do $SQL -e "SELECT 1" >/dev/null 2>&1 && break; sleep 1; done
    fi
    $SQL <<SQL
CREATE DATABASE IF NOT EXISTS CodeBuilder CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'codebuilder'@'127.0.0.1' IDENTIFIED BY 'codebuilder';
GRANT ALL ON CodeBuilder.* TO 'codebuilder'@'127.0.0.1';
USE CodeBuilder;
SOURCE $ROOT/CodeBuilderModel/schema.sql;
SQL
}

# Serves the web root on 127.0.0.1:$1 through nginx and fastcgi-mono-server4 (port $1 + 1000),
# which runs in the folder $2: the page's photo C:\Users\xiaoming\Pictures\01.jpg is read there.
serve() {
    local port=$1 dir=$2 fastcgi=$(($1 + 1000))
    mkdir -p "$dir/tmp"
    (cd "$dir" && exec fastcgi-mono-server4 --applications=/:"$WEB" --socket=tcp:127.0.0.1:$fastcgi) >"$dir/fastcgi.log" 2>&1 &
    FASTCGI_PID=$!
    cat >"$dir/nginx.conf" <<CONF
daemon off;
pid $dir/nginx.pid;
error_log $dir/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $dir/tmp/body;
    fastcgi_temp_path $dir/tmp/fastcgi;
    proxy_temp_path $dir/tmp/proxy;
    uwsgi_temp_path $dir/tmp/uwsgi;
    scgi_temp_path $dir/tmp/scgi;
    server {
        listen 127.0.0.1:$port;
        root $WEB;
        location / {
            fastcgi_pass 127.0.0.1:$fastcgi;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
    nginx -e "$dir/nginx-error.log" -c "$dir/nginx.conf" &
    NGINX_PID=$!
    for i in $(seq 60); do
        (echo >/dev/tcp/127.0.0.1/$fastcgi && echo >/dev/tcp/127.0.0.1/$port) 2>/dev/null && break
        sleep 1
    done
}

stop() {
    kill $NGINX_PID $FASTCGI_PID $DB_PID 2>/dev/null || true
    wait 2>/dev/null || true
}

case "$1" in
start|test) ;;
*) echo "usage: ./run.sh test | ./run.sh start"; exit 2 ;;
esac
install
database
trap stop EXIT
trap "exit 130" INT TERM
dotnet build CodeBuilder.slnx -v q
case "$1" in
start)
    serve 8080 "$RUN/site"
    echo "Open http://127.0.0.1:8080/DBExample.aspx (photo: $RUN/site/C:\\Users\\xiaoming\\Pictures\\01.jpg); Ctrl+C stops."
    wait $NGINX_PID
    ;;
test)
    rm -f "$RUN/tests.trx"
    dotnet test CodeBuilder.slnx --no-build --logger "trx;LogFileName=$RUN/tests.trx" || true
    counters=$(grep -o '<Counters [^>]*>' "$RUN/tests.trx" 2>/dev/null || echo 'passed="0" failed="1"')
    passed=$(echo "$counters" | sed 's/.* passed="\([0-9]*\)".*/\1/')
    failed=$(echo "$counters" | sed 's/.* failed="\([0-9]*\)".*/\1/')
    # The site: one load of DBExample.aspx with a photo of the test's own
    rm -rf "$RUN/site-test"
    mkdir -p "$RUN/site-test"
    head -c 4096 /dev/urandom >"$RUN/site-test/C:\\Users\\xiaoming\\Pictures\\01.jpg"
    serve 8090 "$RUN/site-test"
    page=$(curl -s --max-time 300 -w '\nHTTP %{http_code}' http://127.0.0.1:8090/DBExample.aspx || true)
    if echo "$page" | grep -q '^HTTP 200$' && echo "$page" | grep -Eq 'Key:GUID:[0-9a-f]{8}-[0-9a-f]{4}-[0-9a-f]{4}-[0-9a-f]{4}-[0-9a-f]{12}<br>' \
        && echo "$page" | grep -q 'Key:Identity:'; then
        passed=$((passed + 1))
    else
        echo "$page" | sed -e "s/<[^>]*>//g" | grep -v "^\s*$" | grep -v "{" | head -30
        failed=$((failed + 1))
    fi
    echo "$passed passed, $failed failed"
    [ "$failed" = 0 ]
    ;;
esac
