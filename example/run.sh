#!/usr/bin/env bash
# Starts the example site: builds the library into example/bin, starts the geocoding stand-in,
# fastcgi-mono-server4 and nginx on 127.0.0.1, and stops them all on Ctrl-C.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(dirname "$here")
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
GEOCODER_PORT=8089   # the port of GeocoderUri in web.config

dotnet build "$root/src/ralmeVio.Components.csproj" -nologo -v q -o "$here/bin"
mkdir -p "$here/js"
cp "$root/src/js/QuickSearchAddressCriteriaHandling.js" "$here/js/"

run=$(mktemp -d)
pids=()
cleanup() { kill "${pids[@]}" 2>/dev/null || true; wait 2>/dev/null || true; rm -rf "$run"; }
trap cleanup EXIT
trap 'exit 0' INT TERM

python3 "$root/stubs/geocoder/geocoder.py" "$GEOCODER_PORT" & pids+=($!)
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$here"/ /socket=tcp:127.0.0.1:"$FASTCGI_PORT" & pids+=($!)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run;
  fastcgi_temp_path $run;
  include /etc/nginx/mime.types;
  server {
    listen 127.0.0.1:$PORT;
    root $here;
    index Default.aspx;
    location ~ \.(aspx|axd)$ {
      fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
nginx -c "$run/nginx.conf" & pids+=($!)
echo "Open http://127.0.0.1:$PORT/Default.aspx (Ctrl-C stops it)"
wait
