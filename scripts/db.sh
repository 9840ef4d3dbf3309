#!/bin/sh
# Database setup of SyleLor and its HIS stand-in (MariaDB in Oracle mode).
#
#   scripts/db.sh          start MariaDB on 127.0.0.1:3306 if nothing answers there, then reset
#   scripts/db.sh reset    the same: (re)create database `his` from the schema files
#   scripts/db.sh start    only start MariaDB (and create user his/his and database his)
#   scripts/db.sh stop     stop the MariaDB that this script started (pid file in .db/)
#
# The server started here keeps its data in <repo>/.db (ignored by git through .db/.gitignore).
# Reset drops database `his` and loads, in this order, with sql_mode ORACLE:
#   stubs/Neusoft/Sql/*.sql   HIS tables, functions and sequences (the host's part)
#   src/Sql/*.sql             the plug-in's own tables and sequences
#   example/HisHost/demo.sql  demo rows, if the file exists
# Settings (environment): DB_PORT (3306), DB_DATADIR (<repo>/.db), DB_NAME (his).
set -eu

ROOT=$(cd "$(dirname "$0")/.." && pwd)
HOST=127.0.0.1
PORT=${DB_PORT:-3306}
DB_NAME=${DB_NAME:-his}
DATADIR=${DB_DATADIR:-$ROOT/.db}
SOCK=$DATADIR/mysqld.sock
MODE="SET sql_mode='ORACLE,NO_BACKSLASH_ESCAPES';"

answers() {
    mariadb-admin --no-defaults --protocol=tcp -h "$HOST" -P "$PORT" --connect-timeout=2 ping >/dev/null 2>&1
}

as_his() {
    mariadb --no-defaults --protocol=tcp -h "$HOST" -P "$PORT" -u his -phis \
        --default-character-set=utf8mb4 "$@"
}

as_root() {
    mariadb --no-defaults --socket="$SOCK" -u root --default-character-set=utf8mb4 "$@"
}

start() {
    if answers; then
        echo "db.sh: a server answers on $HOST:$PORT"
    else
        command -v mariadbd >/dev/null 2>&1 || PATH=$PATH:/usr/sbin
        mkdir -p "$DATADIR"
        [ -f "$DATADIR/.gitignore" ] || echo '*' > "$DATADIR/.gitignore"
        cat > "$DATADIR/my.cnf" <<CNF
[mysqld]
datadir=$DATADIR/data
socket=$SOCK
pid-file=$DATADIR/mysqld.pid
log-error=$DATADIR/mysqld.err
port=$PORT
bind-address=$HOST
lower_case_table_names=1
character-set-server=utf8mb4
collation-server=utf8mb4_general_ci
skip-name-resolve
skip-log-bin
CNF
        if [ ! -d "$DATADIR/data/mysql" ]; then
            echo "db.sh: initialising $DATADIR/data"
            mariadb-install-db --defaults-file="$DATADIR/my.cnf" --user=root \
                --auth-root-authentication-method=normal >"$DATADIR/install.log" 2>&1 \
                || { cat "$DATADIR/install.log"; exit 1; }
        fi
        echo "db.sh: starting mariadbd on $HOST:$PORT"
        nohup setsid mariadbd --defaults-file="$DATADIR/my.cnf" --user=root >/dev/null 2>&1 &
        i=0
        until answers; do
            i=$((i + 1))
            if [ $i -gt 60 ]; then
                echo "db.sh: mariadbd does not answer; see $DATADIR/mysqld.err" >&2
                exit 1
            fi
            sleep 1
        done
    fi
    if [ -S "$SOCK" ]; then
        as_root <<SQL
CREATE DATABASE IF NOT EXISTS his CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'his'@'%' IDENTIFIED BY 'his';
CREATE USER IF NOT EXISTS 'his'@'localhost' IDENTIFIED BY 'his';
GRANT ALL PRIVILEGES ON *.* TO 'his'@'%';
GRANT ALL PRIVILEGES ON *.* TO 'his'@'localhost';
FLUSH PRIVILEGES;
SQL
    fi
    lc=$(as_his -N -e "select @@lower_case_table_names" 2>/dev/null || echo "?")
    [ "$lc" = "1" ] || echo "db.sh: warning: lower_case_table_names is $lc (the SQL mixes upper- and lower-case table names)" >&2
}

load() {
    echo "db.sh: loading $1"
    { echo "$MODE"; cat "$1"; } | as_his "$DB_NAME"
}

reset() {
    start
    as_his -e "DROP DATABASE IF EXISTS $DB_NAME; CREATE DATABASE $DB_NAME CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;"
    for f in "$ROOT"/stubs/Neusoft/Sql/*.sql "$ROOT"/src/Sql/*.sql; do
        [ -f "$f" ] && load "$f"
    done
    [ -f "$ROOT/example/HisHost/demo.sql" ] && load "$ROOT/example/HisHost/demo.sql"
    echo "db.sh: database $DB_NAME is ready on $HOST:$PORT (user his/his)"
}

stop() {
    if [ -f "$DATADIR/mysqld.pid" ]; then
        pid=$(cat "$DATADIR/mysqld.pid")
        kill "$pid" 2>/dev/null || true
        i=0
        while kill -0 "$pid" 2>/dev/null && [ $i -lt 30 ]; do i=$((i + 1)); sleep 1; done
        echo "db.sh: stopped mariadbd ($pid)"
    else
        echo "db.sh: no server started from $DATADIR"
    fi
}

case "${1:-reset}" in
    start) start ;;
    reset) reset ;;
    stop) stop ;;
    *) echo "usage: $0 [reset|start|stop]" >&2; exit 2 ;;
esac
