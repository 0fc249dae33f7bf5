#!/bin/bash
# Installs what is missing, starts MariaDB, creates the database when it is missing, builds,
# and serves the site on http://127.0.0.1:8080/ through fastcgi-mono-server4 and nginx until stopped.
set -e
cd "$(dirname "$0")"
packages="mono-complete libmono-microsoft-web-infrastructure1.0-cil mono-fastcgi-server4 nginx mariadb-server wkhtmltopdf"
dpkg -s $packages > /dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $packages; }
service mariadb start
[ -z "$FRESH_DATABASE" ] || mysql -e "DROP DATABASE IF EXISTS ShoppingCart"
mysql -e "USE ShoppingCart" 2> /dev/null || mysql < db/schema.sql
dotnet build src
run=/tmp/shoppingcart-nginx
mkdir -p $run
cat > $run/nginx.conf <<CONF
daemon off; user root; pid $run/nginx.pid; error_log stderr;
events {}
http {
  client_body_temp_path $run; fastcgi_temp_path $run; proxy_temp_path $run; uwsgi_temp_path $run; scgi_temp_path $run;
  access_log off;
  server {
    listen 127.0.0.1:8080; root $PWD/src;
    location / {
      include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9081;
    }
  }
}
CONF
trap 'kill $(jobs -p) 2> /dev/null' EXIT
fastcgi-mono-server4 /applications=/:$PWD/src /socket=tcp:127.0.0.1:9081 &
nginx -p $run -c $run/nginx.conf &
wait
