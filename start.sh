#!/usr/bin/env bash
# Builds and starts the site: the API replacement (stubs/ApiReplacement) on 127.0.0.1:5085,
# fastcgi-mono-server4 with src/ as the application root on 127.0.0.1:9085, and nginx in front of
# it on 127.0.0.1:8085; then prints the site's address. "bash start.sh stop" stops what it started.
set -e
cd "$(dirname "$0")"
run=$PWD/.run
for pid in "$run"/*.pid; do
    [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null || true
    rm -f "$pid"
done
[ "$1" = stop ] && exit 0
mkdir -p "$run"
for project in src stubs/ApiReplacement; do
    dotnet build "$project" -nologo > "$run/build.log" 2>&1 || { cat "$run/build.log"; exit 1; }
done
nohup dotnet stubs/ApiReplacement/bin/Debug/net10.0/ApiReplacement.dll --urls http://127.0.0.1:5085 > "$run/api.log" 2>&1 &
echo $! > "$run/api.pid"
nohup fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9085 > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -p "$PWD/" -c host/nginx.conf -e "$run/nginx.log"
for i in $(seq 120); do
    if curl -sf -o /dev/null http://127.0.0.1:8085/Login.aspx; then
        echo "LorbeVel: http://127.0.0.1:8085/Login.aspx"
        exit 0
    fi
    sleep 1
done
echo "The site did not answer; see the logs in $run" >&2
exit 1
