#!/usr/bin/env bash
# Starts the central-server stand-ins in the background (idempotent): FTP on 127.0.0.1:21 (Debian's
# python3-pyftpdlib, stubs/centralserver/ftp.py) and the points/mail web endpoints on 127.0.0.1:80
# (stubs/centralserver/web.py). Root is needed for the two ports (the code has no setting for a port:
# the host setting is also ICMP-pinged). Files live in $WO_CENTRAL_ROOT (default .run/centralserver):
# ftp/{in,out,maj_weapon,backup} and web/points.json.
# Login: $WO_FTP_USER / $WO_FTP_PASSWORD (default Client / client), as in Database/telroNor.sql.
set -e
repo=$(cd "$(dirname "$0")/.." && pwd)
root=${WO_CENTRAL_ROOT:-$repo/.run/centralserver}
mkdir -p "$root/ftp" "$root/web"
py=/usr/bin/python3
up() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
if ! up 21; then
  nohup $py "$repo/stubs/centralserver/ftp.py" "$root/ftp" 21 "${WO_FTP_USER:-Client}" "${WO_FTP_PASSWORD:-client}" \
    >"$root/ftp.log" 2>&1 &
fi
if ! up 80; then
  nohup $py "$repo/stubs/centralserver/web.py" "$root/web" 80 "$repo/stubs/centralserver/womails" >"$root/http.log" 2>&1 &
fi
for i in $(seq 1 50); do up 21 && up 80 && exit 0; sleep 0.2; done
echo "central server stand-ins did not start (see $root/*.log)" >&2; exit 1
