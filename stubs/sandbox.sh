#!/bin/bash
# Runs a command as the program runs here (as root): in its own network, mount and process
# namespace, where only loopback is up, broadcasts go to lo and the cloud server's host names
# resolve to 127.0.0.1, so that none of the client's traffic leaves this machine, and whatever
# the command leaves running ends with it; with MONO_IOMAP=all and the Windows path stand-in
# winpath/winpath.so preloaded (built here on first use).
# Usage: bash stubs/sandbox.sh COMMAND [ARGS...]
set -e
here=$(cd "$(dirname "$0")" && pwd)
if [ "$SANDBOX" != 1 ]; then
    [ "$here/winpath/winpath.so" -nt "$here/winpath/winpath.c" ] ||
        gcc -shared -fPIC -O2 -o "$here/winpath/winpath.so" "$here/winpath/winpath.c" -ldl
    SANDBOX=1 exec unshare -n -m -p -f --mount-proc "$0" "$@"
fi
ip link set lo up
ip route add broadcast 255.255.255.255 dev lo
hosts=$(mktemp)
echo "127.0.0.1 localhost main.songhost.example backup1.songhost.example backup2.songhost.example myip.ipip.net" > "$hosts"
mount --bind "$hosts" /etc/hosts
export MONO_IOMAP=all LD_PRELOAD="$here/winpath/winpath.so"
"$@"
