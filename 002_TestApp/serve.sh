#!/usr/bin/env bash
# Serves the test app on 127.0.0.1:PORT: nginx answers there and hands the pages to
# fastcgi-mono-server4 on PORT+1. Stopping this script stops both.
set -eu
port=${1:?usage: serve.sh PORT}
app=$(cd "$(dirname "$0")/src" && pwd)
modules=$(cd "$app/../.." && pwd)/node_modules
run=$(mktemp -d)
mkdir "$run/logs"
# Started as root, nginx's workers would drop to a user that may not reach the checkout or the run folder.
cat > "$run/nginx.conf" <<EOF
user $(id -un) $(id -gn);
pid $run/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    include /etc/nginx/mime.types;
    server {
        listen 127.0.0.1:$port;
        root $app;
        # The pages link jQuery UI's theme from the npm package.
        location /themes/ { alias $modules/jquery-ui/dist/themes/; }
        location / {
            fastcgi_pass 127.0.0.1:$((port + 1));
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
EOF
fastcgi-mono-server4 /applications=/:"$app" /socket=tcp:127.0.0.1:$((port + 1)) &
fcgi=$!
nginx -p "$run" -c "$run/nginx.conf" -g 'daemon off;' &
web=$!
trap 'kill $fcgi $web 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
wait -n
