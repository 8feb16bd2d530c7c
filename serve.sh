#!/usr/bin/env bash
# Serves the site folder $1 at http://127.0.0.1:$2/ : fastcgi-mono-server4 behind nginx, both
# bound to 127.0.0.1. Runs until stopped; stopping it stops both.
set -euo pipefail
root=$(cd "$1" && pwd)
port=$2
run=$(mktemp -d)
fastcgi=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
cat > "$run/nginx.conf" <<CONF
daemon off;
user root;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    client_max_body_size 8m;
    server {
        listen 127.0.0.1:$port;
        root $root;
        index Default.aspx;
        location / {
            fastcgi_pass 127.0.0.1:$fastcgi;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
fastcgi-mono-server4 --applications=/:"$root" --socket=tcp:127.0.0.1:"$fastcgi" &
mono_pid=$!
nginx -c "$run/nginx.conf" -p "$run" -e "$run/error.log" &
nginx_pid=$!
trap 'kill $mono_pid $nginx_pid 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
wait
