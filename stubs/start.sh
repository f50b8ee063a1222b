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
