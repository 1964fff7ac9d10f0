#!/bin/bash
# Starts a throwaway PostgreSQL cluster in folder $1 on loopback port $2 (default 54329),
# creates the database "remanent", loads src/SelroTro/Zwrotnica/schema.sql and prints the
# connection string. "./baza.sh DIR stop" stops it.
set -e
DIR=${1:?folder}
PORT=${2:-54329}
BIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
ROOT=$(cd "$(dirname "$0")" && pwd)
if [ "$PORT" = stop ]; then
    su postgres -c "$BIN/pg_ctl -D '$DIR' -m fast stop" >/dev/null
    exit 0
fi
mkdir -p "$DIR"
chmod a+x "$(dirname "$DIR")"
chown postgres "$DIR"
su postgres -c "$BIN/initdb -D '$DIR' -A trust -E UTF8 --locale=C.UTF-8" >/dev/null
su postgres -c "$BIN/pg_ctl -D '$DIR' -l '$DIR/log' -w -o '-p $PORT -k /tmp -c listen_addresses=127.0.0.1' start" >/dev/null
su postgres -c "$BIN/createdb -h 127.0.0.1 -p $PORT remanent"
su postgres -c "psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p $PORT -d remanent" < "$ROOT/src/SelroTro/Zwrotnica/schema.sql" >/dev/null
echo "Host=127.0.0.1;Port=$PORT;Database=remanent;Username=postgres"
