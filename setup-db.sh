#!/usr/bin/env bash
# Starts this machine's PostgreSQL 15 cluster when it is down, gives the postgres role the password
# of the default connection string, and creates the database pms from Schema.sql when it is
# missing. Run it as root; running it again does no harm.
set -e
cd "$(dirname "$0")"
command -v pg_ctlcluster >/dev/null || { apt-get update -q && apt-get install -y -q postgresql-15; }
pg_lsclusters -h | grep -q '^15 \+main .*online' || pg_ctlcluster 15 main start
psql_as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }
psql_as_postgres -c "ALTER ROLE postgres PASSWORD 'postgres'"
if [ -z "$(psql_as_postgres -c "SELECT 1 FROM pg_database WHERE datname = 'pms'")" ]; then
    psql_as_postgres -c "CREATE DATABASE pms"
    psql_as_postgres -d pms -f src/DatabaseOperation/Schema.sql
fi
