#!/usr/bin/env bash
# Prepares a fresh Debian 12 machine (run as root; the dotnet SDK is expected to be there) for
# building, running and testing the program:
#  1. installs the Debian packages the program and its tests need, only those that are missing;
#  2. starts MariaDB if it is not running (no systemd needed) and waits until it answers;
#  3. creates the database dp, the table vozidla (DiplomovaPrace/sql/vozidla.sql) and the
#     user dp (password dpheslo) that formulare/App.config connects with over TCP; the same
#     for the tests' own database dp_testy, so that a test run leaves the program's data alone.
# Running it again changes nothing that is already in place.
set -euo pipefail
cd "$(dirname "$0")"

if [ "$(id -u)" -ne 0 ]; then
    echo "setup.sh: run as root" >&2
    exit 1
fi

# mono-devel: Mono runtime and reference assemblies for net48 under dotnet build/test;
# libmono-i18n-west4.0-cil: Encoding.GetEncoding("Windows-1250") (class CP1250 in I18N.West);
# libgdiplus: System.Drawing; xvfb, xauth: xvfb-run for windows without a display.
PACKAGES=(
    mono-devel
    libmono-system-windows-forms4.0-cil
    libmono-system-servicemodel4.0a-cil
    libmono-i18n-west4.0-cil
    libgdiplus
    xvfb
    xauth
    mariadb-server
)

missing=()
for p in "${PACKAGES[@]}"; do
    if ! dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "install ok installed"; then
        missing+=("$p")
    fi
done

if [ "${#missing[@]}" -gt 0 ]; then
    echo "setup.sh: installing ${missing[*]}"
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -q
    apt-get install -y -q "${missing[@]}"
else
    echo "setup.sh: packages already installed"
fi

# MariaDB: root reaches it through the unix socket (Debian's unix_socket authentication).
db_answers() {
    mariadb-admin --connect-timeout=2 ping >/dev/null 2>&1
}

if ! db_answers; then
    echo "setup.sh: starting MariaDB"
    if ! service mariadb start; then
        echo "setup.sh: 'service mariadb start' failed, starting mysqld_safe directly"
        mkdir -p /run/mysqld
        chown mysql:mysql /run/mysqld
        setsid nohup mysqld_safe >/tmp/mysqld_safe.log 2>&1 < /dev/null &
    fi
    for _ in $(seq 1 60); do
        db_answers && break
        sleep 1
    done
    if ! db_answers; then
        echo "setup.sh: MariaDB does not answer" >&2
        exit 1
    fi
fi
echo "setup.sh: MariaDB answers"

for db in dp dp_testy; do
    mariadb -e "CREATE DATABASE IF NOT EXISTS $db CHARACTER SET utf8mb4"
    mariadb "$db" < DiplomovaPrace/sql/vozidla.sql
done

# The program connects over TCP to 127.0.0.1; the user exists for both host names that such a
# connection can be seen as.
mariadb <<'SQL'
CREATE USER IF NOT EXISTS 'dp'@'localhost' IDENTIFIED BY 'dpheslo';
CREATE USER IF NOT EXISTS 'dp'@'127.0.0.1' IDENTIFIED BY 'dpheslo';
ALTER USER 'dp'@'localhost' IDENTIFIED BY 'dpheslo';
ALTER USER 'dp'@'127.0.0.1' IDENTIFIED BY 'dpheslo';
GRANT ALL PRIVILEGES ON dp.* TO 'dp'@'localhost';
GRANT ALL PRIVILEGES ON dp.* TO 'dp'@'127.0.0.1';
GRANT ALL PRIVILEGES ON dp_testy.* TO 'dp'@'localhost';
GRANT ALL PRIVILEGES ON dp_testy.* TO 'dp'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL

# Check that the user really gets in over TCP.
for db in dp dp_testy; do
    mariadb --protocol=TCP -h 127.0.0.1 -P 3306 -u dp -pdpheslo "$db" -e "SELECT COUNT(*) FROM vozidla" >/dev/null
done
echo "setup.sh: databases dp and dp_testy, table vozidla and user dp ready"
