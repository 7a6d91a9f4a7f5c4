#!/usr/bin/env bash
# MariaDB for the online bid-opening database (JALLAVEL / RALSANO online screens): install if missing, start
# mysqld on 127.0.0.1:3306 with its own data folder and lower_case_table_names=1, create the database and user
# that conStrxygh in 008_OffLineTools/App.config names, and load 008_OffLineTools/Data/Online.sql. Idempotent.
set -euo pipefail
cd "$(dirname "$0")/.."
DB=online; DBUSER=online; DBPASS=online
DATA=${MARIADB_DATA:-/var/lib/off_line_tools_mariadb}
SOCK=$DATA/mysqld.sock
if ! command -v mariadbd >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq mariadb-server >/dev/null
fi
if ! mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
  if [ ! -d "$DATA/mysql" ]; then
    mkdir -p "$DATA"; chown mysql:mysql "$DATA"
    mariadb-install-db --user=mysql --datadir="$DATA" --lower-case-table-names=1 >/dev/null 2>&1
  fi
  mariadbd --user=mysql --datadir="$DATA" --socket="$SOCK" --pid-file="$DATA/mysqld.pid" \
    --bind-address=127.0.0.1 --port=3306 --lower-case-table-names=1 --sql-mode=NO_ENGINE_SUBSTITUTION \
    --character-set-server=utf8mb4 --log-error="$DATA/error.log" >/dev/null 2>&1 &
  for _ in $(seq 60); do mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb --socket="$SOCK" -uroot <<SQL
CREATE DATABASE IF NOT EXISTS $DB DEFAULT CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$DBUSER'@'127.0.0.1' IDENTIFIED BY '$DBPASS';
CREATE USER IF NOT EXISTS '$DBUSER'@'localhost' IDENTIFIED BY '$DBPASS';
GRANT ALL ON $DB.* TO '$DBUSER'@'127.0.0.1';
GRANT ALL ON $DB.* TO '$DBUSER'@'localhost';
SQL
mariadb --socket="$SOCK" -uroot "$DB" < 008_OffLineTools/Data/Online.sql
