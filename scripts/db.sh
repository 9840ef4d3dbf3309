#!/bin/sh
# Database setup of SyleLor and its HIS stand-in (MariaDB in Oracle mode).
#
#   scripts/db.sh [reset]  start MariaDB on 127.0.0.1:3306 unless a server answers there, then (re)create
#                          database $DB_NAME (default his) and load, with sql_mode ORACLE:
#                          stubs/Neusoft/Sql/*.sql (the HIS's tables), src/Sql/*.sql (the plug-in's own),
#                          example/HisHost/demo.sql (demo rows)
#   scripts/db.sh stop     stop the MariaDB that this script started
#
# The server started here keeps its data in <repo>/.db (ignored by git) and has user his/his.
set -eu

ROOT=$(cd "$(dirname "$0")/.." && pwd)
DB_NAME=${DB_NAME:-his}
DATADIR=$ROOT/.db

answers() {
    mariadb-admin --no-defaults --protocol=tcp -h 127.0.0.1 -P 3306 --connect-timeout=2 ping >/dev/null 2>&1
}

as_his() {
    mariadb --no-defaults --protocol=tcp -h 127.0.0.1 -P 3306 -u his -phis --default-character-set=utf8mb4 "$@"
}

start() {
    answers && return
    PATH=$PATH:/usr/sbin
    mkdir -p "$DATADIR"
    cat > "$DATADIR/my.cnf" <<CNF
[mysqld]
datadir=$DATADIR/data
socket=$DATADIR/mysqld.sock
pid-file=$DATADIR/mysqld.pid
log-error=$DATADIR/mysqld.err
port=3306
bind-address=127.0.0.1
lower_case_table_names=1
character-set-server=utf8mb4
collation-server=utf8mb4_general_ci
skip-name-resolve
skip-log-bin
CNF
    if [ ! -d "$DATADIR/data/mysql" ]; then
        mariadb-install-db --defaults-file="$DATADIR/my.cnf" --user=root --auth-root-authentication-method=normal \
            >"$DATADIR/install.log" 2>&1 || { cat "$DATADIR/install.log"; exit 1; }
    fi
    echo "db.sh: starting mariadbd on 127.0.0.1:3306 ($DATADIR)"
    nohup setsid mariadbd --defaults-file="$DATADIR/my.cnf" --user=root >/dev/null 2>&1 &
    i=0
    until answers; do
        i=$((i + 1))
        [ $i -le 60 ] || { echo "db.sh: mariadbd does not answer; see $DATADIR/mysqld.err" >&2; exit 1; }
        sleep 1
    done
    mariadb --no-defaults --socket="$DATADIR/mysqld.sock" -u root <<SQL
CREATE USER IF NOT EXISTS 'his'@'%' IDENTIFIED BY 'his';
CREATE USER IF NOT EXISTS 'his'@'localhost' IDENTIFIED BY 'his';
GRANT ALL PRIVILEGES ON *.* TO 'his'@'%';
GRANT ALL PRIVILEGES ON *.* TO 'his'@'localhost';
SQL
}

reset() {
    start
    as_his -e "DROP DATABASE IF EXISTS $DB_NAME; CREATE DATABASE $DB_NAME CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;"
    for f in "$ROOT"/stubs/Neusoft/Sql/*.sql "$ROOT"/src/Sql/*.sql "$ROOT"/example/HisHost/demo.sql; do
        echo "db.sh: loading $f"
        { echo "SET sql_mode='ORACLE,NO_BACKSLASH_ESCAPES';"; cat "$f"; } | as_his "$DB_NAME"
    done
    echo "db.sh: database $DB_NAME is ready on 127.0.0.1:3306 (user his/his)"
}

stop() {
    [ -f "$DATADIR/mysqld.pid" ] || { echo "db.sh: no server started from $DATADIR"; return; }
    pid=$(cat "$DATADIR/mysqld.pid")
    kill "$pid" 2>/dev/null || true
    i=0
    while kill -0 "$pid" 2>/dev/null && [ $i -lt 30 ]; do i=$((i + 1)); sleep 1; done
    echo "db.sh: stopped mariadbd ($pid)"
}

case "${1:-reset}" in
    reset) reset ;;
    stop) stop ;;
    *) echo "usage: $0 [reset|stop]" >&2; exit 2 ;;
esac
