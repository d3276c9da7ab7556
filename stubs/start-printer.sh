#!/usr/bin/env bash
# Starts the printer (not a stand-in: Debian's CUPS with printer-driver-cups-pdf): cupsd as this (root) user with the
# system's /etc/cups, and the queue PDF (cups-pdf backend, its PPD), made the default destination. Each job becomes
# a PDF file in ~/PDF of the user who printed (cups-pdf's Out, /etc/cups/cups-pdf.conf): /root/PDF here.
# Idempotent: a running cupsd and an existing queue are left as they are.
set -euo pipefail
up() { (exec 3<>/dev/tcp/127.0.0.1/631) 2>/dev/null; }
if ! up; then
  cupsd
  for _ in $(seq 1 50); do up && break; sleep 0.2; done
  up || { echo "cupsd did not start (see /var/log/cups/error_log)" >&2; exit 1; }
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
  # lpadmin warns that PPD drivers are deprecated; cups-pdf ships only a PPD.
  lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
  lpadmin -d PDF
fi
# The till prints on the printer named by the local setting Imprimante (Lanlerix/WeaponOffice.xml under
# $XDG_DATA_HOME or ~/.local/share, written by the program at its first start; no screen sets it, and Mono, unlike
# .NET, takes no default printer for an empty name): it is set to PDF when that file exists.
f="${XDG_DATA_HOME:-$HOME/.local/share}/Lanlerix/WeaponOffice.xml"
if [ -f "$f" ]; then
  python3 - "$f" <<'PY'
import sys, xml.etree.ElementTree as E
t = E.parse(sys.argv[1])
rows = [r for r in t.getroot() if r.findtext("Key") == "Imprimante"] or [E.SubElement(t.getroot(), "AppSettings")]
for r in rows:
    for tag, val in (("Key", "Imprimante"), ("Value", "PDF")):
        (r.find(tag) if r.find(tag) is not None else E.SubElement(r, tag)).text = val
t.write(sys.argv[1], encoding="utf-8", xml_declaration=True)
PY
fi
