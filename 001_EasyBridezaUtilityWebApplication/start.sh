#!/bin/bash
# Serves src/ on 127.0.0.1:<port> (default 8080): Mono's FastCGI server behind nginx. Ctrl-C or TERM stops both.
set -e
port=${1:-8080}
root=$(cd "$(dirname "$0")/src" && pwd)
tmp=$(mktemp -d)
fport=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
cat > "$tmp/nginx.conf" <<CONF
daemon off;
pid $tmp/nginx.pid;
error_log $tmp/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $tmp/body;
    proxy_temp_path $tmp/proxy;
    fastcgi_temp_path $tmp/fastcgi;
    uwsgi_temp_path $tmp/uwsgi;
    scgi_temp_path $tmp/scgi;
    server {
        listen 127.0.0.1:$port;
        root $root;
        location / {
            fastcgi_pass 127.0.0.1:$fport;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$fport > "$tmp/fastcgi.log" 2>&1 &
fpid=$!
nginx -c "$tmp/nginx.conf" -p "$tmp" &
npid=$!
trap 'kill $npid $fpid 2>/dev/null; wait $npid $fpid 2>/dev/null; rm -rf "$tmp"' EXIT
trap 'exit 0' INT TERM
echo "Serving $root on http://127.0.0.1:$port/"
wait $npid
