#!/bin/bash
# Starts the site on http://127.0.0.1:$PORT/ (default 8080): fastcgi-mono-server4 on $FASTCGI_PORT
# (default 9000) behind nginx, serving $WEB_ROOT (default web/). Makes the database from db/ when
# App_Data holds none.
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "${WEB_ROOT:-$here/web}" && pwd)
port=${PORT:-8080}
fastcgi_port=${FASTCGI_PORT:-9000}
prefix=${NGINX_PREFIX:-/tmp/reporting-nginx-$port}

if [ ! -f "$root/App_Data/reporting.db" ]; then
  mkdir -p "$root/App_Data"
  cat "$here/db/schema.sql" "$here/db/sample.sql" | sqlite3 "$root/App_Data/reporting.db"
fi

mkdir -p "$prefix"
sed -e "s|@PORT@|$port|; s|@FASTCGI_PORT@|$fastcgi_port|; s|@ROOT@|$root|" "$here/nginx.conf" > "$prefix/nginx.conf"

fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:"$fastcgi_port" &
trap 'kill $! 2>/dev/null' EXIT
nginx -p "$prefix" -e "$prefix/error.log" -c "$prefix/nginx.conf"
