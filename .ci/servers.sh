#!/usr/bin/env bash
# File servers for the tender-file transfers (FileUpAndDownloadType FTP / SFTP): install if missing, then start
#  - FTP:  pyftpdlib (python3-pyftpdlib) on 127.0.0.1:21 (the stored FTP login's port), user ftptest / ftptest, root $ROOT/ftp (writable)
#  - SFTP: a second sshd on 127.0.0.1:2222 with its own config and host key, password login for the system
#          user sftptest / sftptest, home $ROOT/sftp with the folder "upload" (the SftpPath setting)
# With a program folder as argument (the bin folder of Off_Line_Tools.exe), also writes its transfer logins
# config/userTokenFtp and config/userTokenSftp for these servers, with the program's own UserTokenSerializationDES.
# Idempotent: a server already listening is left running.
set -euo pipefail
ROOT=${FILE_SERVERS_ROOT:-/var/lib/off_line_tools_servers}
need=()
[ -x /usr/sbin/sshd ] || need+=(openssh-server)
/usr/bin/python3 -c 'import pyftpdlib' 2>/dev/null || need+=(python3-pyftpdlib)
if [ ${#need[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq "${need[@]}" >/dev/null
fi
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
mkdir -p "$ROOT/ftp" "$ROOT/ssh"

if ! listening 21; then
  # pyftpdlib's server with one change: SIZE is answered in ASCII mode too, since Mono's FtpWebRequest sends
  # SIZE (FTPWebRequest2.GetSizeByName) without TYPE I first.
  nohup /usr/bin/python3 -c '
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer
class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        kept, self._current_type = self._current_type, "i"
        try:
            return FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = kept
Handler.authorizer = DummyAuthorizer()
Handler.authorizer.add_user("ftptest", "ftptest", sys.argv[1], perm="elradfmwMT")
FTPServer(("127.0.0.1", 21), Handler).serve_forever()
' "$ROOT/ftp" >"$ROOT/ftp.log" 2>&1 &
fi

id sftptest >/dev/null 2>&1 || useradd -d "$ROOT/sftp" -s /bin/sh sftptest
echo 'sftptest:sftptest' | chpasswd
mkdir -p "$ROOT/sftp/upload"; chown -R sftptest: "$ROOT/sftp"
if ! listening 2222; then
  [ -f "$ROOT/ssh/host_ed25519" ] || ssh-keygen -q -t ed25519 -N '' -f "$ROOT/ssh/host_ed25519"
  cat >"$ROOT/ssh/sshd_config" <<EOF
ListenAddress 127.0.0.1
Port 2222
HostKey $ROOT/ssh/host_ed25519
PidFile $ROOT/ssh/sshd.pid
PasswordAuthentication yes
KbdInteractiveAuthentication no
UsePAM no
AllowUsers sftptest
Subsystem sftp internal-sftp
EOF
  mkdir -p /run/sshd
  /usr/sbin/sshd -f "$ROOT/ssh/sshd_config" -E "$ROOT/ssh/sshd.log"
fi
for port in 21 2222; do
  for _ in $(seq 30); do listening $port && break; sleep 0.5; done
  listening $port || { echo "server on port $port did not start" >&2; exit 1; }
done
if [ -n "${1:-}" ]; then
  mkdir -p "$1/config"
  cat >"$1/write_tokens.cs" <<'EOF'
using TELDARA.NET.WebRequest;
class WriteTokens { static void Main() {
  var us = new TELDARA.SERIALIZATION.UserTokenSerializationDES();
  us.Serialize(new WebRequestUserToken("127.0.0.1", 21, "ftptest", "ftptest"), "FTP");
  us.Serialize(new WebRequestUserToken("127.0.0.1", 2222, "sftptest", "sftptest"), "SFTP");
} }
EOF
  mcs -nologo -r:"$1/Off_Line_Tools.exe" -out:"$1/write_tokens.exe" "$1/write_tokens.cs"
  (cd "$1" && mono write_tokens.exe)
  rm -f "$1/write_tokens.cs" "$1/write_tokens.exe"
fi
