#!/bin/bash
# Serves src/ on http://127.0.0.1:$PORT/ (8080 unless PORT says otherwise): fastcgi-mono-server4 behind nginx.
# Runs in the foreground until stopped, and stops both servers with it.
cd "$(dirname "$0")"
PORT=${PORT:-8080}
RUN=$(mktemp -d)
sed "s|@PORT@|$PORT|; s|@RUN@|$RUN|g; s|@ROOT@|$PWD/src|" nginx.conf > "$RUN/nginx.conf"
MONO_IOMAP=all fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=unix:"$RUN/fastcgi.sock" &
nginx -p "$RUN" -c "$RUN/nginx.conf" -g 'daemon off;' &
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$RUN"' EXIT
trap exit INT TERM
echo "Serving http://127.0.0.1:$PORT/"
wait -n
