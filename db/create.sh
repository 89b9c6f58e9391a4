#!/bin/bash
# (Re)creates the program's database from every db/*.sql, in name order.
# Usage: bash db/create.sh [dbname]        (default dbname: voucher)
# Connects as the postgres superuser (PGHOST, PGPORT, PGUSER from the environment when set),
# creates the login role voucher (password voucher) when missing, drops the database (closing
# its sessions) and creates it owned by voucher. The scripts run as role voucher, so every
# object they create belongs to it.
set -euo pipefail

DB="${1:-voucher}"
DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
export PGUSER="${PGUSER:-postgres}"
PSQL=(psql -X -q -v ON_ERROR_STOP=1)

"${PSQL[@]}" -d postgres -v db="$DB" <<'SQL'
SET client_min_messages = warning;
DO $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'voucher') THEN
        CREATE ROLE voucher LOGIN PASSWORD 'voucher';
    END IF;
END
$$;
SELECT format('DROP DATABASE IF EXISTS %I WITH (FORCE)', :'db') \gexec
SELECT format('CREATE DATABASE %I OWNER voucher ENCODING ''UTF8'' TEMPLATE template0', :'db') \gexec
SQL

LC_COLLATE=C   # byte order for the file names
for f in "$DIR"/*.sql; do
    [ -e "$f" ] || continue
    echo "$(basename "$f")"
    PGOPTIONS="${PGOPTIONS:+$PGOPTIONS }-c role=voucher" "${PSQL[@]}" -d "$DB" -f "$f"
done
echo "database $DB ready"
