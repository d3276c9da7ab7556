#!/usr/bin/env bash
# Starts the SQL Server stand-in: MariaDB on a private data folder (stubs/.data, 127.0.0.1:13306) and the TDS
# endpoint stubs/sqlserver on 127.0.0.1:12345, after loading Database/telroNor.sql through the endpoint's translator
# when database telroNor does not exist yet. Idempotent: whatever already listens is left running.
set -euo pipefail
cd "$(dirname "$0")"
D="$PWD/.data"
mkdir -p "$D"
up() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
wait_port() { for _ in $(seq 1 120); do up "$1" && return 0; sleep 0.5; done; echo "port $1 did not open" >&2; return 1; }

if ! up 13306; then
  if [ ! -d "$D/mariadb/mysql" ]; then
    mariadb-install-db --no-defaults --datadir="$D/mariadb" --user=root --skip-test-db \
      --lower-case-table-names=1 >"$D/install.log" 2>&1
  fi
  nohup mariadbd --no-defaults --datadir="$D/mariadb" --user=root --bind-address=127.0.0.1 --port=13306 \
    --socket="$D/mysqld.sock" --pid-file="$D/mysqld.pid" --log-error="$D/mariadb.log" --skip-grant-tables \
    --lower-case-table-names=1 --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    >/dev/null 2>&1 &
  wait_port 13306
fi

up 12345 || dotnet build sqlserver/SqlServerStandIn.csproj -nologo -v q -clp:ErrorsOnly >"$D/build.log" 2>&1 || { cat "$D/build.log"; exit 1; }

# The schema first: the endpoint reads the computed columns (age_cli) the load records only when it starts.
if [ -f ../Database/telroNor.sql ]; then
  dotnet sqlserver/bin/Debug/SqlServerStandIn.dll --load ../Database/telroNor.sql
fi

if ! up 12345; then
  nohup dotnet sqlserver/bin/Debug/SqlServerStandIn.dll >"$D/sqlserver.log" 2>&1 &
  wait_port 12345
fi
