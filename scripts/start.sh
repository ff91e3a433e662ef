#!/usr/bin/env bash
# Starts SelsaRio on this machine: the SQL Server stand-in (stubs/SqlServer), the other stand-ins of stubs/,
# mono-fastcgi-server4 hosting Web/,
# and nginx in front of it, all on 127.0.0.1. Ports are settings (environment):
#   SELSARIO_HTTP_PORT (8080), SELSARIO_FASTCGI_PORT (9000), SELSARIO_SQL_PORT (14330, as in Web/Web.config).
# SELSARIO_NO_BUILD=1 skips the build. Stop everything with scripts/stop.sh.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
run=${SELSARIO_RUN:-$root/.run}
http_port=${SELSARIO_HTTP_PORT:-8080}
fcgi_port=${SELSARIO_FASTCGI_PORT:-9000}
sql_port=${SELSARIO_SQL_PORT:-14330}
mkdir -p "$run/tmp" "$root/Web/App_Data/logs"
# The code page the code was written for (Chinese, 936): Mono's Encoding.Default follows LC_CTYPE's charset (locale from
# Debian's locales; made here once, as root).
locale -a | grep -x zh_CN.gbk >/dev/null || localedef -i zh_CN -f GBK zh_CN.GBK
export LC_CTYPE=zh_CN.GBK; unset LC_ALL

[ "${SELSARIO_NO_BUILD:-}" = 1 ] || dotnet build "$root/SelsaRio.slnx" -nologo -v q

nohup dotnet "$root/stubs/SqlServer/bin/SqlServerStandIn.dll" --port "$sql_port" --data "$run/selsario.db" --schema "$root/Web/App_Data/schema.sql" \
  > "$run/sqlserver.log" 2>&1 & echo $! > "$run/sqlserver.pid"
for _ in $(seq 1 100); do grep -q listening "$run/sqlserver.log" && break; sleep 0.2; done

# The outside services the code calls, as Web.config's url: settings point them: stubs/OutsideServices (19100),
# stubs/VendorSoap (19101), stubs/MailServer (SMTP 2525, POP3 1110).
for stub in OutsideServices VendorSoap MailServer; do
  nohup mono "$root/stubs/$stub/bin/Debug/$stub.exe" > "$run/$stub.log" 2>&1 & echo $! > "$run/$stub.pid"
done

nohup fastcgi-mono-server4 /applications=/:"$root/Web" /socket=tcp:127.0.0.1:"$fcgi_port" /printlog=false \
  > "$run/fastcgi.log" 2>&1 & echo $! > "$run/fastcgi.pid"

cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $run/nginx-access.log;
  client_body_temp_path $run/tmp/body; fastcgi_temp_path $run/tmp/fastcgi;
  proxy_temp_path $run/tmp/proxy; uwsgi_temp_path $run/tmp/uwsgi; scgi_temp_path $run/tmp/scgi;
  client_max_body_size 1024m;
  server {
    listen 127.0.0.1:$http_port;
    root $root/Web;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_read_timeout 600;
      fastcgi_pass 127.0.0.1:$fcgi_port;
    }
  }
}
CONF
nginx -c "$run/nginx.conf"

for _ in $(seq 1 120); do
  curl -sf -o /dev/null "http://127.0.0.1:$http_port/index.html" && { echo "SelsaRio: http://127.0.0.1:$http_port/"; exit 0; }
  sleep 0.5
done
echo "SelsaRio did not answer; see $run/*.log" >&2
exit 1
