#!/bin/bash
# Lane PC stand-in (setup): user pi with the code's password, a lane PC's home, and an OpenSSH server on
# 127.0.0.2:22 whose forced command (lane-pc.sh) plays the lane PC. Idempotent; needs root. Run by the tests.
set -e
id pi >/dev/null 2>&1 || useradd -m -s /bin/bash pi
echo 'pi:<RPI_PASSWORD>' | chpasswd
h=/home/pi
echo 'export SCORING_APP=$HOME/scoring UI_APP=$HOME/ui' > $h/.profile
printf '#!/bin/sh\nprintf "update.sh [%%s]\\n" "$@" >> ~/commands.log\n' > $h/update.sh
echo 2.4.0 > $h/scoring; echo 1.7.3 > $h/ui; echo 123456789 > $h/anydesk-id
mkdir -p $h/downloads; echo old > $h/downloads/1.0.zip
: > $h/commands.log; rm -f $h/returns-first
chmod +x $h/update.sh; chown -R pi:pi $h
install -D -m 755 "$(dirname "$0")/lane-pc.sh" /run/lanepc/lane-pc.sh
mkdir -p /run/sshd; ssh-keygen -A >/dev/null
pid=/run/lanepc/sshd.pid
[ -s $pid ] && kill -0 "$(cat $pid)" 2>/dev/null && exit 0
rm -f $pid
/usr/sbin/sshd -f /dev/null -o ListenAddress=127.0.0.2:22 -o PidFile=$pid -o AllowUsers=pi \
  -o ForceCommand=/run/lanepc/lane-pc.sh -o 'Subsystem=sftp /usr/lib/openssh/sftp-server'
for i in $(seq 50); do [ -s $pid ] && exit 0; sleep 0.1; done # written once it listens
echo "lane PC stand-in: sshd did not start on 127.0.0.2:22" >&2; exit 1
