#!/bin/bash
# ./run.sh test   builds and runs the tests.
# ./run.sh start  builds the site and starts it on http://127.0.0.1:$PORT (8080 unless PORT is set).
# Both make the database when it is missing: PostgreSQL's "facturacion" on 127.0.0.1, with the table of src/FECab.sql.
set -e
cd "$(dirname "$0")"
service postgresql start > /dev/null
sql() { su postgres -c "psql -qtAc \"$1\""; }
[ "$(sql "select 1 from pg_roles where rolname = 'facturacion'")" = 1 ] || sql "create role facturacion login password 'facturacion'"
[ "$(sql "select 1 from pg_database where datname = 'facturacion'")" = 1 ] || sql "create database facturacion owner facturacion"
PGPASSWORD=facturacion PGOPTIONS="-c client_min_messages=warning" psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U facturacion -f src/FECab.sql facturacion
case "$1" in
test)
	dotnet test tests ;;
start)
	dotnet build -c Release wwfacturacionelectronica.csproj
	mkdir -p obj PublicTempStorage
	[ ! -f obj/nginx.pid ] || nginx -s quit -c "$PWD/obj/nginx.conf" || true
	pkill -f fastcgi-mono-server4 || true
	cat > obj/nginx.conf <<CONF
user root;
pid $PWD/obj/nginx.pid;
error_log $PWD/obj/nginx.log;
events {}
http {
	include /etc/nginx/mime.types;
	access_log off;
	server {
		listen 127.0.0.1:${PORT:-8080};
		root $PWD;
		location / { return 404; }
		location /PublicTempStorage/ {}
		location = /gxgral.js { alias $PWD/stubs/gxgral.js; }
		location = /wwfacturacionelectronicamain.aspx {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:9001;
		}
	}
}
CONF
	nohup fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:9001 > obj/fastcgi.log 2>&1 &
	nginx -c "$PWD/obj/nginx.conf"
	echo "http://127.0.0.1:${PORT:-8080}/wwfacturacionelectronicamain.aspx?5,,,,,,,,,0,,0,,,0,0,,0,false,0" ;;
*)
	echo "usage: $0 test|start" >&2
	exit 2 ;;
esac
