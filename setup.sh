#!/usr/bin/env bash
# Installs what is missing (as root), starts the servers that the tests and the example talk to,
# and creates a fresh database. Used by tests/run.sh and the README's example command.
set -euo pipefail
cd "$(dirname "$0")"
export PATH="$PATH:/usr/sbin:/sbin"

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v gcc >/dev/null || need+=(gcc libc6-dev)
command -v pg_ctlcluster >/dev/null || need+=(postgresql)
/usr/bin/python3 -c 'import aiosmtpd' 2>/dev/null || need+=(python3-aiosmtpd)
command -v slapd >/dev/null && command -v ldapsearch >/dev/null || need+=(slapd ldap-utils)
if [ ${#need[@]} -gt 0 ]; then
    echo "slapd slapd/no_configuration boolean true" | debconf-set-selections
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

# Mail for SendEmailService: the test sender's mail host is this machine, where an SMTP sink on port 25
# (tests/smtp/sink.py) stores each message it receives under /tmp/sggl-smtp for the tests to read.
grep -qw smtp.sggl.test /etc/hosts || echo "127.0.0.1 smtp.sggl.test" >> /etc/hosts
if ! (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null; then
    PYTHONPATH="$PWD/tests/smtp" setsid /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c sink.Sink /tmp/sggl-smtp </dev/null >/tmp/sggl-smtp.log 2>&1 &
    for i in $(seq 30); do (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null && break; sleep 1; done
fi

# The directory for ADomainService: Debian's slapd with tests/ldap/slapd.conf, loaded from
# tests/ldap/directory.ldif when it is not already running; the domain sggl.test is this machine.
if ! awk '$1 == "127.0.0.1" { for (i = 2; i <= NF; i++) if ($i == "sggl.test") f = 1 } END { exit !f }' /etc/hosts; then
    [ -z "$(tail -c1 /etc/hosts)" ] || echo >> /etc/hosts
    echo "127.0.0.1 sggl.test" >> /etc/hosts
fi
if ! ldapsearch -x -H ldap://127.0.0.1:389 -b dc=sggl,dc=test -s base dn >/dev/null 2>&1; then
    rm -rf /var/lib/sggl-ldap && mkdir -p /var/lib/sggl-ldap/db
    slapadd -q -f tests/ldap/slapd.conf -l tests/ldap/directory.ldif
    slapd -f tests/ldap/slapd.conf -h ldap://127.0.0.1:389/
    for i in $(seq 30); do ldapsearch -x -H ldap://127.0.0.1:389 -b dc=sggl,dc=test -s base dn >/dev/null 2>&1 && break; sleep 1; done
fi
