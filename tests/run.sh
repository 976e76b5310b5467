#!/bin/bash
# Builds everything and runs all tests under a virtual X display (the README's test command).
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build MivofenMini.sln -v q -nologo
# The print test prints to the PDF printer of CUPS: start the scheduler when it is not running.
if command -v cupsd >/dev/null; then
  pgrep -x cupsd >/dev/null || { cupsd; sleep 2; }
  lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E 2>/dev/null
  lpadmin -d PDF
fi
out=tests/MivofenMini.Tests/bin/Debug/net48
MONO_IOMAP=all xvfb-run -a mono "$out/xunit.console.exe" "$out/MivofenMini.Tests.dll" -parallel none -noshadow "$@"
