#!/bin/bash
# Lane PC stand-in (forced command of the sshd that setup.sh starts): records each command the front desk
# sends to ~/commands.log and answers it from the files in pi's home as a lane PC would. Runs nothing else.
cmd=$SSH_ORIGINAL_COMMAND
echo "$cmd" >> ~/commands.log
case "$cmd" in
  /usr/lib/openssh/sftp-server) exec /usr/lib/openssh/sftp-server ;;
  'sudo reboot' | 'sudo shutdown -h -P now') [ -e ~/returns-first ] || kill "$PPID" ;; # the PC goes down and drops the session, or answers first
  'anydesk --get-id') cat ~/anydesk-id ;;
  'sudo systemctl restart ui' | 'sudo systemctl restart scoring') ;;
  'source ~/.profile; $SCORING_APP --version') . ~/.profile; cat "$SCORING_APP" ;;
  'source ~/.profile; $UI_APP --version') . ~/.profile; cat "$UI_APP" ;;
  'source ~/.profile; $HOME/update.sh'*) printf '%s' "${cmd#*update.sh}" | xargs ~/update.sh ;;
  *) echo "lane-pc: $cmd: command not found" >&2; exit 127 ;;
esac
