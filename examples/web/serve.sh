#!/usr/bin/env bash
# Serves the example site examples/web through nginx and mono-fastcgi-server4 (Debian packages
# nginx, mono-fastcgi-server4).
#   bash examples/web/serve.sh start   copies the built Pelvalio.WebUI.*.dll (and the DLLs the spell
#                                      engine loads) into examples/web/bin, starts both and prints
#                                      the site's URL
#   bash examples/web/serve.sh stop    stops both
# WEB_HOST (127.0.0.1), WEB_PORT (8090) and FCGI_PORT (9090) choose the addresses; state and logs
# go to WEB_STATE (/tmp/pelvalio-web).
set -euo pipefail
site="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$site/../.." && pwd)"
host="${WEB_HOST:-127.0.0.1}"
port="${WEB_PORT:-8090}"
fcgi="${FCGI_PORT:-9090}"
state="${WEB_STATE:-/tmp/pelvalio-web}"

stop() {
  if [ -f "$state/nginx.pid" ]; then nginx -p "$state" -c "$state/nginx.conf" -s quit 2>/dev/null || true; fi
  if [ -f "$state/fastcgi.pid" ]; then kill "$(cat "$state/fastcgi.pid")" 2>/dev/null || true; rm -f "$state/fastcgi.pid"; fi
}

start() {
  stop
  mkdir -p "$state" "$site/bin"
  find "$root" -path "$site" -prune -o -path '*/bin/Debug/net48/Pelvalio.WebUI.*.dll' -print \
    | grep -v '/tests/' | xargs -r cp -u -t "$site/bin"
  # The spell checker's engine loads these, which sit beside it.
  cp -u "$root"/Infragistics.WebUI.WebSpellChecker/bin/Debug/net48/{WeCantSpell.Hunspell,System.*}.dll "$site/bin"
  cat > "$state/nginx.conf" <<CONF
worker_processes 1;
pid $state/nginx.pid;
error_log $state/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $state/nginx-access.log;
  client_body_temp_path $state/body;
  fastcgi_temp_path $state/fastcgi;
  proxy_temp_path $state/proxy;
  uwsgi_temp_path $state/uwsgi;
  scgi_temp_path $state/scgi;
  include /etc/nginx/mime.types;
  server {
    listen $host:$port;
    root $site;
    index Default.aspx;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_index Default.aspx;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass $host:$fcgi;
    }
  }
}
CONF
  nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:"$host":"$fcgi" \
    > "$state/fastcgi.log" 2>&1 &
  echo $! > "$state/fastcgi.pid"
  # Wait until the FastCGI server accepts connections.
  for _ in $(seq 60); do (exec 3<>"/dev/tcp/$host/$fcgi") 2>/dev/null && break; sleep 0.5; done
  nginx -p "$state" -c "$state/nginx.conf"
  echo "http://$host:$port/"
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
