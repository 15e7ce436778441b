#!/bin/sh
# Stand-in for the device on the serial port: a virtual port (a pty linked as /dev/ttyUSB0, or
# $PUERTO) made with socat. Each line typed on standard input ("posicion,roll,pitch", such as
# 335,0,0) goes to the program as one sample; what the program sends ("A", "Q") is printed.
# Given a command, it also starts that program with stubs/modem.so loaded (build it first:
# gcc -shared -fPIC -o stubs/modem.so stubs/modem.c -ldl), once the port is there.
PUERTO=${PUERTO:-/dev/ttyUSB0}
MODEM="$(cd "$(dirname "$0")" && pwd)/modem.so"
if [ $# -gt 0 ]; then
    (while [ ! -e "$PUERTO" ]; do sleep 0.1; done; LD_PRELOAD="$MODEM" exec "$@") &
fi
exec socat PTY,link="$PUERTO",raw,echo=0 STDIO
