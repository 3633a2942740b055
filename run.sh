#!/bin/bash
# ./run.sh: build, set up the database, serve http://localhost:8080/. ./run.sh test: then run the tests.
cd "$(dirname "$0")"
dotnet build DreamHouse.csproj || exit 1
db() { su postgres -c "psql -tAc \"$1\""; }
[ -n "$(db "SELECT 1 FROM pg_roles WHERE rolname='dreamhouse'")" ] || db "CREATE ROLE dreamhouse LOGIN PASSWORD 'dreamhouse'"
if [ -z "$(db "SELECT 1 FROM pg_database WHERE datname='dreamhouse'")" ]; then
  db "CREATE DATABASE dreamhouse OWNER dreamhouse"
  [ ! -f src/App_Data/DreamHouse.sql ] || PGPASSWORD=dreamhouse psql -h localhost -U dreamhouse -q -v ON_ERROR_STOP=1 -f src/App_Data/DreamHouse.sql dreamhouse || exit 1
fi
mkdir -p obj/nginx
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 & fcgi=$!
trap 'kill $fcgi $web 2>/dev/null' EXIT
if [ "$1" != test ]; then nginx -p "$PWD" -c nginx.conf -e stderr; exit; fi
nginx -p "$PWD" -c nginx.conf -e stderr & web=$!
for i in $(seq 150); do curl -sfo /dev/null http://localhost:8080/ && break; sleep 2; done
dotnet test tests/DreamHouse.Tests
