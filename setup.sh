#!/usr/bin/env bash
# Installs what is missing (as root), starts the servers that the tests and the example talk to,
# and creates a fresh database. Used by tests/run.sh and the README's example command.
set -euo pipefail
cd "$(dirname "$0")"

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v gcc >/dev/null || need+=(gcc libc6-dev)
command -v pg_ctlcluster >/dev/null || need+=(postgresql)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}"
fi

# PostgreSQL stands in for SQL Server: a fresh database from compat.sql and the schema.
pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 1; done
su postgres -c "psql -q -v ON_ERROR_STOP=1" <<SQL
DROP DATABASE IF EXISTS ${SGGL_DB:-sggl_test};
DO \$\$ BEGIN CREATE ROLE sggl LOGIN PASSWORD 'sggl'; EXCEPTION WHEN duplicate_object THEN NULL; END \$\$;
CREATE DATABASE ${SGGL_DB:-sggl_test} OWNER sggl;
SQL
PGPASSWORD=sggl psql -q -h 127.0.0.1 -U sggl -d "${SGGL_DB:-sggl_test}" -v ON_ERROR_STOP=1 -f stubs/SqlServer/compat.sql -f Model/SGGLDB.sql >/dev/null

