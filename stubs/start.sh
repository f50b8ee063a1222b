#!/bin/bash
# Points the placeholder hosts at this machine and starts the stand-in servers (built with the solution).
cd "$(dirname "$0")"
while read -r host; do
  grep -qE "^127\.0\.0\.1[[:space:]]+$host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
done < hosts
if ! (echo > /dev/tcp/127.0.0.1/80) 2>/dev/null; then
  nohup mono WebServer/bin/Debug/WebServer.exe 80 > /tmp/brameria-webserver.log 2>&1 &
  for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/80) 2>/dev/null && break; sleep 0.2; done
fi
# A printer queue for the print previews (Mono's preview needs an installed printer).
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 10); do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
lpstat -p Preview >/dev/null 2>&1 || lpadmin -p Preview -E -v file:///dev/null
lpadmin -d Preview
(echo > /dev/tcp/127.0.0.2/5555) 2>/dev/null || { nohup mono ShareServer/bin/Debug/ShareServer.exe 127.0.0.2 5555 > /tmp/brameria-shareserver.log 2>&1 &
  for i in $(seq 50); do (echo > /dev/tcp/127.0.0.2/5555) 2>/dev/null && break; sleep 0.2; done; }
# The share center's first server, for the user who runs this: the stand-in (the code's default is a fixed private address).
settings="${XDG_DATA_HOME:-$HOME/.local/share}/BrameRia/ELVAVIO_Data/Settings"
if [ ! -e "$settings/SvizzShareSettings.xml" ]; then
  mkdir -p "$settings"
  echo '<SvizzShareSettings><User><Username></Username><ServerAddress>127.0.0.2</ServerAddress><ServerPort>5555</ServerPort></User><LastLoggedIn></LastLoggedIn></SvizzShareSettings>' > "$settings/SvizzShareSettings.xml"
fi
