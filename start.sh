#!/usr/bin/env bash
# Starts the program: makes sure PostgreSQL runs and the database (role fenrazo, password
# fenrazo, database fenrazo with schema.sql and the user admin/admin) exists, and that CUPS runs
# with its cups-pdf queue PDF as the default printer (each job becomes a PDF in ~/PDF), then runs
# the program under Mono. With --database-only it stops after the database and printer steps.
set -euo pipefail
cd "$(dirname "$0")"

if ! pg_lsclusters -h 2>/dev/null | grep -q online; then
  cluster=$(pg_lsclusters -h | awk 'NR==1 {print $1" "$2}')
  pg_ctlcluster $cluster start
fi
for _ in $(seq 1 30); do pg_isready -q -h localhost && break; sleep 1; done

psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -qAt $*"; }
if [ "$(psql_admin "-c \"SELECT 1 FROM pg_roles WHERE rolname = 'fenrazo'\"")" != "1" ]; then
  psql_admin "-c \"CREATE ROLE fenrazo LOGIN CREATEDB PASSWORD 'fenrazo'\""
fi
if [ "$(psql_admin "-c \"SELECT 1 FROM pg_database WHERE datname = 'fenrazo'\"")" != "1" ]; then
  psql_admin "-c \"CREATE DATABASE fenrazo OWNER fenrazo\""
  psql_admin "-c \"COMMENT ON DATABASE fenrazo IS 'Fenrazo company data'\""
fi
PGPASSWORD=fenrazo psql -v ON_ERROR_STOP=1 -q -h localhost -U fenrazo -d fenrazo -f Fenrazo.Applications/src/schema.sql

[ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ] || cupsd
for _ in $(seq 1 30); do [ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ] && break; sleep 1; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E
lpadmin -d PDF

[ "${1:-}" = "--database-only" ] && exit 0
[ -f bin/Debug/Fenrazo.Applications.exe ] || dotnet build Fenrazo.Applications.sln
export MONO_IOMAP=all
exec mono bin/Debug/Fenrazo.Applications.exe
