#!/usr/bin/env bash
# Brings up the stand-ins a run needs, in the background, until this script is stopped:
# the serial line (a socat pty pair, one end linked as /dev/ttyUSB9), the controller stand-in
# on UDP 127.0.0.1:10000 and on the other end of the pty (extra arguments go to the controller,
# e.g. --crc or --board TVERSION), and the firmware server on 127.0.0.1:8079.
# Programs that open the serial line need LD_PRELOAD=stubs/serial/ptyshim.so (built here).
set -u
top=$(cd "$(dirname "$0")/../.." && pwd)
gcc -shared -fPIC -o "$top/stubs/serial/ptyshim.so" "$top/stubs/serial/ptyshim.c" -ldl
socat pty,raw,echo=0,link=/dev/ttyUSB9 pty,raw,echo=0,link=/tmp/caterpillar-controller &
pids=$!
sleep 1
mono "$top/bin/CaterpillarController.exe" --serial /tmp/caterpillar-controller \
	--ota-url http://127.0.0.1:8079/caterpillarR/current/caterpillarR.bin "$@" &
pids="$pids $!"
python3 -m http.server 8079 --bind 127.0.0.1 --directory "$top/stubs/firmware" >/dev/null 2>&1 &
pids="$pids $!"
trap 'kill $pids 2>/dev/null' EXIT INT TERM
wait
