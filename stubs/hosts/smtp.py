#!/usr/bin/python3
# Stand-in for the mail server (SMTP) that PelroTra sends through (Sendmail, Module1.mv): an SMTP
# server from Debian's python3-aiosmtpd on 127.0.0.1:25 (SMTP_PORT) that delivers nothing further
# and keeps each mail it receives as a file <time>-<n>.eml in SMTP_MAILDIR (default
# ~/stubs-hosts/mails), headed by X-Envelope-From/X-Envelope-To lines with the envelope.
import os, signal, time
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

ordner = os.environ.get("SMTP_MAILDIR") or os.path.expanduser("~/stubs-hosts/mails")
os.makedirs(ordner, exist_ok=True)


class Ablage:
    n = 0

    async def handle_DATA(self, server, session, envelope):
        Ablage.n += 1
        name = os.path.join(ordner, "%s-%d.eml" % (time.strftime("%Y%m%d-%H%M%S"), Ablage.n))
        kopf = "X-Envelope-From: %s\r\nX-Envelope-To: %s\r\n" % (envelope.mail_from, ", ".join(envelope.rcpt_tos))
        with open(name, "wb") as f:
            f.write(kopf.encode() + envelope.original_content)
        print("%s Mail von %s an %s -> %s" % (time.strftime("%F %T"), envelope.mail_from,
                                               ", ".join(envelope.rcpt_tos), name), flush=True)
        return "250 OK"


def anmelden(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=True)  # a login is accepted, as the settings' user may be any


c = Controller(Ablage(), hostname="127.0.0.1", port=int(os.environ.get("SMTP_PORT", "25")),
               authenticator=anmelden, auth_require_tls=False, auth_required=False)
c.start()
print("SMTP auf 127.0.0.1:%d, Mails in %s" % (c.port, ordner), flush=True)
signal.sigwait({signal.SIGTERM, signal.SIGINT})
c.stop()
