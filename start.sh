#!/bin/bash
# Starts the example site: builds Brimeria.dll if needed, runs Mono's ASP.NET under
# mono-fastcgi-server4 and nginx in front of it, both on 127.0.0.1; Ctrl+C stops both.
set -e
cd "$(dirname "$0")"
[ -f src/bin/Brimeria.dll ] || dotnet build src -v q
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:9000 &
mono_pid=$!
nginx -p "$PWD" -c nginx.conf -e stderr &
nginx_pid=$!
trap 'kill $nginx_pid $mono_pid 2>/dev/null' EXIT
echo "Open http://127.0.0.1:8080/"
wait
