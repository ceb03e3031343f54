#!/bin/bash
# Starts the stand-ins for the hosts and devices PelroTra talks to, on this machine (as root; safe to
# run again: what runs already is left running):
# - /etc/hosts points the code's host names (HOSTS below) at 127.0.0.1;
# - SMTP (hosts/smtp.py) on 127.0.0.1:25, a web server (python3 -m http.server) on 127.0.0.1:80
#   over WEB_ROOT (default hosts/web: ~ipkonfig31/news.txt, toolver.txt, links.txt, lnaddipkonfig.txt,
#   changes.txt)
#   and FTP (hosts/ftp.py) on 127.0.0.1:21; their logs, mails and uploads go under STUBS_HOSTS
#   (default ~/stubs-hosts);
# - CUPS with cups-pdf: the queue PDF, the default printer, writes each print job as a PDF into
#   ~/PDF of the printing user;
# - links c:\programme\ultravnc\vncviewer.exe (Mono looks up /programme/ultravnc/vncviewer.exe) to the
#   VNC viewer stand-in in bin/.
# The program stand-ins in bin/ need no start: put bin/ first on the PATH.
set -e
hier="$(cd "$(dirname "$0")" && pwd)"
basis="${STUBS_HOSTS:-$HOME/stubs-hosts}"
web="${WEB_ROOT:-$hier/hosts/web}"
HOSTS="jalvotra.de www.jalvotra.de tools.example www.download.example www.updates.example google.de"
py=/usr/bin/python3
mkdir -p "$basis"

fehlt=""
for p in cups printer-driver-cups-pdf python3-aiosmtpd python3-pyftpdlib poppler-utils curl; do
	dpkg -s "$p" > /dev/null 2>&1 || fehlt+=" $p"
done
if [ -n "$fehlt" ]; then
	apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $fehlt > /dev/null
fi

# /etc/hosts is rewritten in place (it may be a mount), with one marked line.
{ grep -v '# stubs/start-hosts.sh$' /etc/hosts; echo "127.0.0.1 $HOSTS # stubs/start-hosts.sh"; } > "$basis/hosts.neu"
cat "$basis/hosts.neu" > /etc/hosts; rm -f "$basis/hosts.neu"

mkdir -p /programme/ultravnc
ln -sfn "$hier/bin/vncviewer.exe" /programme/ultravnc/vncviewer.exe

offen() { (exec 3<> "/dev/tcp/127.0.0.1/$1") 2> /dev/null; }
starte() { # name port command...
	local n="$1" port="$2" i; shift 2
	if offen "$port"; then echo "$n: läuft schon auf 127.0.0.1:$port"; return; fi
	setsid nohup "$@" >> "$basis/$n.log" 2>&1 < /dev/null &
	echo $! > "$basis/$n.pid"
	for i in $(seq 50); do offen "$port" && break; sleep 0.2; done
	offen "$port" || { echo "$n: startet nicht, siehe $basis/$n.log"; exit 1; }
	echo "$n: gestartet auf 127.0.0.1:$port (PID $(cat "$basis/$n.pid"))"
}
SMTP_MAILDIR="${SMTP_MAILDIR:-$basis/mails}" starte smtp 25 $py -u "$hier/hosts/smtp.py"
starte web 80 $py -u -m http.server 80 --bind 127.0.0.1 --directory "$web"
FTP_ROOT="${FTP_ROOT:-$basis/ftp}" starte ftp 21 $py -u "$hier/hosts/ftp.py"

lpstat -r 2> /dev/null | grep -q "is running" || /usr/sbin/cupsd
for i in $(seq 50); do lpstat -r 2> /dev/null | grep -q 'is running' && break; sleep 0.2; done
lpstat -p PDF > /dev/null 2>&1 || /usr/sbin/lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2> /dev/null
/usr/sbin/lpadmin -d PDF
echo "Drucker: $(lpstat -d)"

cat << EOF
Mails (SMTP 127.0.0.1:25):  ${SMTP_MAILDIR:-$basis/mails}/*.eml
Web (http://jalvotra.de/~ipkonfig31/ …):  $web
FTP-Uploads:  ${FTP_ROOT:-$basis/ftp}/public_html/supervisors/
PDF-Ausdrucke (Drucker PDF):  ~/PDF des druckenden Benutzers
Logs der Hosts:  $basis/{smtp,web,ftp}.log; Programme in $hier/bin: ~/<name>.log (z. B. ~/mstsc.log)
EOF
