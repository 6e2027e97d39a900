#!/usr/bin/env bash
# Installs what a fresh Debian machine lacks and starts the local Firebird 3 server as root on localhost,
# SYSDBA password "masterkey" (the code's own). Safe to run again.
set -euo pipefail
packages="mono-complete xvfb x11-utils firebird3.0-server firebird3.0-utils p7zip-full chromium chromium-driver sqlite3"
missing=""
for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
if ! pgrep -u root -x firebird >/dev/null; then
  /etc/init.d/firebird3.0 stop >/dev/null 2>&1 || true
  pkill -x fbguard || true; pkill -x firebird || true; sleep 1
  echo "CREATE OR ALTER USER SYSDBA PASSWORD 'masterkey';" | isql-fb -q -user SYSDBA /var/lib/firebird/3.0/system/security3.fdb
  /usr/sbin/fbguard -daemon -forever -pidfile /run/fbguard-root.pid
  for i in $(seq 1 20); do
    echo "SELECT 1 FROM RDB\$DATABASE;" | isql-fb -q -user SYSDBA -password masterkey localhost:/var/lib/firebird/3.0/system/security3.fdb >/dev/null 2>&1 && break
    sleep 0.5
  done
fi
