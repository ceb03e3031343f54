#!/usr/bin/env bash
# Starts the SQL Server stand-in (TDS over SQLite) in the background, with the local Kerberos realm
# for "Integrated Security=True". Idempotent; run as root. A second call while it runs does nothing.
#   SQLSTUB_DATA   folder of the SQLite files (default /tmp/sqlstub/data)
#   SQLSTUB_ADDRESS / SQLSTUB_PORT  address and main TCP port (default 127.0.0.1 and 1433); another one starts a further,
#                  separate instance (own pid file, no SSRP), e.g. SQLSTUB_ADDRESS=127.0.0.2 as server name "127.0.0.2"
#   SQLSTUB_PORTS  extra TCP ports besides 1433 (default 14331, none for a further instance); SSRP on UDP 1434 answers the last one
#   SQLSTUB_ADMIN_USER / SQLSTUB_ADMIN_PASSWORD  admin SQL login (default sa / sa)
#   SQLSTUB_LOG    log file (default /tmp/sqlstub/server.log)
#   SQLSTUB_INSTANCES  instance names that get Kerberos SPNs for HOST\INSTANCE via SSRP (default "SYNC SQLEXPRESS")
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
addr=${SQLSTUB_ADDRESS:-127.0.0.1} port=${SQLSTUB_PORT:-1433}; tag=$([ "$addr:$port" = 127.0.0.1:1433 ] || echo "-$addr-$port")
export SQLSTUB_ADDRESS=$addr SQLSTUB_PORT=$port SQLSTUB_DATA=${SQLSTUB_DATA:-/tmp/sqlstub/data} SQLSTUB_PORTS=${SQLSTUB_PORTS-$([ -n "$tag" ] || echo 14331)}
log=${SQLSTUB_LOG:-/tmp/sqlstub/server$tag.log}
mkdir -p "$SQLSTUB_DATA" "$(dirname "$log")"

inst=${SQLSTUB_INSTANCES:-SYNC SQLEXPRESS}  # SSRP clients ask for MSSQLSvc/host:<instance> in lower case
spn=MSSQLSvc/$([ "$port" = 1433 ] && echo "$addr" || echo "localhost:$port")  # a further instance sets the realm up once only
if [ -z "$tag" ] || ! kadmin.local -q "getprinc $spn" 2>/dev/null | grep -q '^Principal:'; then
  SQL_HOSTS="localhost ${tag:+$addr}" SQL_PORTS="1433 $port ${SQLSTUB_PORTS//,/ }" SQL_INSTANCES="$inst ${inst,,}" bash "$here/krb5-setup.sh"
fi

exec 9>/tmp/sqlstub/start$tag.lock; flock 9      # concurrent calls wait for each other
pidf=/tmp/sqlstub/server$tag.pid
running() { local p; p=$(cat "$pidf" 2>/dev/null) && grep -qa SqlServerStub "/proc/$p/cmdline" 2>/dev/null; }
if running && (exec 3<>/dev/tcp/$addr/$port) 2>/dev/null; then
  echo "SQL Server stand-in already running (pid $(cat "$pidf")), log: $log"; exit 0
fi
dll="$here/bin/Release/net10.0/SqlServerStub.dll"
if [ ! -f "$dll" ] || [ -n "$(find "$here" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll")" ]; then
  dotnet build "$here/SqlServer.csproj" -c Release -nologo -v q >/tmp/sqlstub/build.log 2>&1 || { cat /tmp/sqlstub/build.log; exit 1; }
fi
setsid nohup dotnet "$dll" >>"$log" 2>&1 9>&- &
echo $! >"$pidf"
for i in $(seq 1 100); do
  (exec 3<>/dev/tcp/$addr/$port) 2>/dev/null && { echo "SQL Server stand-in running (pid $(cat "$pidf")) on $addr:$port ${SQLSTUB_PORTS}, data $SQLSTUB_DATA, log: $log"; exit 0; }
  kill -0 "$(cat "$pidf")" 2>/dev/null || break   # "running" may still see setsid/nohup before dotnet
  sleep 0.2
done
echo "SQL Server stand-in did not start, see $log" >&2; tail -20 "$log" >&2; exit 1
