#!/usr/bin/env bash
# Starts Card_Connect.exe "<parameter string>" against the gateway stand-in, as the point-of-sale
# program starts it. The stand-in is started on 127.0.0.1:$GATEWAY_PORT (8089) with the login
# $GATEWAY_USER / $GATEWAY_PASSWORD (testing / testing123) unless it already runs there, and keeps
# running between runs. The built program is copied to run/ with its settings pointing at the
# stand-in, beside a cs.ini that points the PIN pad stand-in at CardSecure; standard input is the pad.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
port=${GATEWAY_PORT:-8089} user=${GATEWAY_USER:-testing} password=${GATEWAY_PASSWORD:-testing123}
url=http://127.0.0.1:$port
mkdir -p "$top/run"
if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
  nohup mono "$top/stubs/Gateway/bin/Debug/net48/Gateway.exe" "$url/" "$user" "$password" > "$top/run/gateway.log" 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
fi
cp "$top"/src/bin/Debug/net48/*.dll "$top"/src/bin/Debug/net48/Card_Connect.exe "$top/run/"
sed "s#https://fts.cardconnect.com:8443#$url#" "$top/src/App.config" > "$top/run/Card_Connect.exe.config"
printf 'cardsecureurl=%s/cardsecure/cs\nusername=%s\npassword=%s\n' "$url" "$user" "$password" > "$top/run/cs.ini"
cd "$top/run"
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then exec mono Card_Connect.exe "$@"; fi
exec xvfb-run -a mono Card_Connect.exe "$@"
