#!/usr/bin/env bash
# Stand-in for the Windows domain (Kerberos) behind SQL Server logins: a local MIT Kerberos realm so that Mono's System.Data.SqlClient with
# "Integrated Security=True" gets a service ticket (GSSAPI/SPNEGO) and sends
# LOGIN7 with an SSPI token to a TDS stand-in server on this machine.
#
# Idempotent; run as root on Debian 12 (no systemd needed).  KDC on 127.0.0.1 only.
#
# Tunables (environment):
#   KRB_REALM     realm name                              (default TDSTEST.LOCAL)
#   KRB_KDC_PORT  KDC port on 127.0.0.1                   (default 88)
#   KRB_USER      client principal, without realm         (default tdsuser)
#   SQL_HOSTS     host names the clients use              (default "localhost")
#   SQL_PORTS     ports written in Data Source / tcp:     (default "1433")
#   EXTRA_HOSTS   extra names mapped to 127.0.0.1 in /etc/hosts, also get SPNs (default "")
#   SQL_INSTANCES named instances written as HOST\INST (SPN MSSQLSvc/host:INST)  (default "")
set -euo pipefail

KRB_REALM=${KRB_REALM:-TDSTEST.LOCAL}
KRB_KDC_PORT=${KRB_KDC_PORT:-88}
KRB_USER=${KRB_USER:-tdsuser}
SQL_HOSTS=${SQL_HOSTS:-localhost}
SQL_PORTS=${SQL_PORTS:-1433}
SQL_INSTANCES=${SQL_INSTANCES:-}
EXTRA_HOSTS=${EXTRA_HOSTS:-}
CLIENT_KEYTAB=/etc/krb5-client.keytab

# 1. packages: krb5-kdc (krb5kdc, kdb5_util), krb5-admin-server (kadmin.local),
#    krb5-user (kinit, klist).  The GSSAPI library itself (libgssapi-krb5-2) is
#    already a dependency of mono-runtime-common.
if ! dpkg -s krb5-kdc krb5-admin-server krb5-user >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq --no-install-recommends krb5-kdc krb5-admin-server krb5-user >/dev/null
fi

# 2. extra host names resolve to loopback (e.g. "myhost")
for h in $EXTRA_HOSTS; do
  grep -Eq "^[[:space:]]*127\.0\.0\.1([[:space:]].*)?[[:space:]]$h([[:space:]]|\$)" /etc/hosts \
    || echo "127.0.0.1 $h" >> /etc/hosts
done

# 3. client configuration
cat > /etc/krb5.conf <<EOF
[libdefaults]
    default_realm = $KRB_REALM
    dns_lookup_realm = false
    dns_lookup_kdc = false
    dns_canonicalize_hostname = false
    rdns = false
    udp_preference_limit = 1
    ticket_lifetime = 24h
    renew_lifetime = 7d
    forwardable = false
    # SqlClient requests delegation; without this every new context costs an
    # extra, failing TGS-REQ for a forwarded TGT ("TGT NOT FORWARDABLE").
    enforce_ok_as_delegate = true
    # GSSAPI gets (and renews) the TGT from this keytab by itself: no kinit needed.
    default_client_keytab_name = FILE:$CLIENT_KEYTAB

[realms]
    $KRB_REALM = {
        kdc = 127.0.0.1:$KRB_KDC_PORT
        admin_server = 127.0.0.1
    }

[domain_realm]
$(for h in localhost $SQL_HOSTS $EXTRA_HOSTS; do echo "    $h = $KRB_REALM"; done | sort -u)
EOF

# 4. KDC configuration
mkdir -p /etc/krb5kdc /var/lib/krb5kdc
cat > /etc/krb5kdc/kdc.conf <<EOF
[kdcdefaults]
    kdc_listen = 127.0.0.1:$KRB_KDC_PORT
    kdc_tcp_listen = 127.0.0.1:$KRB_KDC_PORT

[realms]
    $KRB_REALM = {
        database_name = /var/lib/krb5kdc/principal
        key_stash_file = /etc/krb5kdc/stash
        acl_file = /etc/krb5kdc/kadm5.acl
        max_life = 24h 0m 0s
        max_renewable_life = 7d 0h 0m 0s
    }

[logging]
    kdc = FILE:/var/log/krb5kdc.log
EOF
touch /etc/krb5kdc/kadm5.acl

# 5. realm database (created once; recreated if KRB_REALM changed)
if [ -f /var/lib/krb5kdc/principal ] \
   && ! kadmin.local -q "getprinc krbtgt/$KRB_REALM" 2>/dev/null | grep -q '^Principal:'; then
  rm -f /var/lib/krb5kdc/principal* /etc/krb5kdc/stash "$CLIENT_KEYTAB"
fi
if [ ! -f /var/lib/krb5kdc/principal ]; then
  kdb5_util create -s -r "$KRB_REALM" -P "$(head -c 24 /dev/urandom | base64)" >/dev/null
fi

# 6. KDC daemon (started only if not already running)
kdc_running() {
  local p; p=$(cat /run/krb5kdc.pid 2>/dev/null) && [ "$(cat "/proc/$p/comm" 2>/dev/null)" = krb5kdc ]
}
kdc_running || krb5kdc -P /run/krb5kdc.pid   # daemonizes; log in /var/log/krb5kdc.log

# 7. principals: the user, and one SPN per host and per host:port
addprinc() { # NAME: create with a random key unless it exists
  kadmin.local -q "getprinc $1" 2>/dev/null | grep -q '^Principal:' \
    || kadmin.local -q "addprinc -randkey $1" >/dev/null 2>&1
}
addprinc "$KRB_USER"
for h in $SQL_HOSTS $EXTRA_HOSTS; do
  addprinc "MSSQLSvc/$h"                # Data Source=<host>          (no port in SPN)
  for p in $SQL_PORTS $SQL_INSTANCES; do
    addprinc "MSSQLSvc/$h:$p"           # Data Source=<host>,<port>  or tcp:<host> (1433)
  done
done

# 8. client credentials: user keytab (default client keytab) + an initial TGT
if ! klist -k "$CLIENT_KEYTAB" 2>/dev/null | grep -q " $KRB_USER@$KRB_REALM\$"; then
  rm -f "$CLIENT_KEYTAB"
  kadmin.local -q "ktadd -k $CLIENT_KEYTAB -norandkey $KRB_USER" >/dev/null 2>&1
fi
for i in $(seq 1 100); do               # the KDC may need a moment after daemonizing
  kinit -k -t "$CLIENT_KEYTAB" "$KRB_USER@$KRB_REALM" 2>/dev/null && break
  [ "$i" = 100 ] && { echo "kinit failed, see /var/log/krb5kdc.log" >&2; exit 1; }
  kdc_running || krb5kdc -P /run/krb5kdc.pid  # e.g. an old KDC was still shutting down
  sleep 0.1
done
klist >/dev/null
