#!/usr/bin/env bash
# bash run.sh start   installs what is missing (Debian packages), builds the site and starts it on http://127.0.0.1:$PORT/ (default 8080):
#                     MariaDB (the Oracle stand-in's server, stubs/mariadb.cnf), fastcgi-mono-server4 and nginx
# bash run.sh test    the same, then the tests against it, then stops it
# bash run.sh stop    stops what start started
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
data=$root/.data
site=$root/src/VytezovaniVozidel
port=${PORT:-8080}
sql="mariadb --socket=$data/mysql.sock -uroot"

stop() {
    stop_web
    [ -f "$data/mysql.pid" ] && kill "$(cat "$data/mysql.pid")" 2>/dev/null || true
}

deps() {
    local missing=""
    for p in mono-devel mono-fastcgi-server4 nginx-light mariadb-server curl; do
        dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
    done
    if [ -n "$missing" ]; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
    fi
}

start() {
    deps
    dotnet build "$site/VytezovaniVozidel.csproj" -nologo -v q
    mkdir -p "$data"
    if [ ! -d "$data/mariadb" ]; then
        mariadb-install-db --defaults-file="$root/stubs/mariadb.cnf" --datadir="$data/mariadb" --user=root >"$data/install.log"
    fi
    if ! $sql -e 'select 1' >/dev/null 2>&1; then
        mariadbd --defaults-file="$root/stubs/mariadb.cnf" --datadir="$data/mariadb" --socket="$data/mysql.sock" \
            --pid-file="$data/mysql.pid" --user=root >"$data/mysql.log" 2>&1 &
        for _ in $(seq 60); do $sql -e 'select 1' >/dev/null 2>&1 && break; sleep 1; done
    fi
    if ! $sql -e 'use vytezovani' 2>/dev/null; then
        $sql -e "DELETE FROM mysql.global_priv WHERE user=''; FLUSH PRIVILEGES;
            CREATE DATABASE vytezovani; CREATE USER DB_USER@'%' IDENTIFIED BY 'DB_PASSWORD';
            CREATE USER DB_USER@localhost IDENTIFIED BY 'DB_PASSWORD';
            GRANT ALL ON vytezovani.* TO DB_USER@'%'; GRANT ALL ON vytezovani.* TO DB_USER@localhost;"
        $sql vytezovani <"$site/DataBase/schema.sql"
    fi
    stop_web
    fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 >"$data/fastcgi.log" 2>&1 &
    echo $! >"$data/fastcgi.pid"
    cat >"$data/nginx.conf" <<EOF
pid $data/nginx.pid;
error_log $data/nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$port;
        root $site;
        index Default.aspx;
        location ~ \.(aspx|axd)$ {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
EOF
    nginx -c "$data/nginx.conf"
    for _ in $(seq 120); do curl -sf -o /dev/null "http://127.0.0.1:$port/Default.aspx" && break; sleep 1; done
    echo "Vytěžování vozidel: http://127.0.0.1:$port/Default.aspx"
}

stop_web() {
    for p in nginx fastcgi; do
        [ -f "$data/$p.pid" ] && kill "$(cat "$data/$p.pid")" 2>/dev/null || true
        rm -f "$data/$p.pid"
    done
    sleep 1
}

case "${1:-start}" in
    start) start ;;
    stop) stop ;;
    test)
        start
        trap stop EXIT
        SITE_URL="http://127.0.0.1:$port/" dotnet test "$root/tests/Site.Tests.csproj" -nologo
        ;;
    *) echo "usage: bash run.sh start|test|stop" >&2; exit 2 ;;
esac
