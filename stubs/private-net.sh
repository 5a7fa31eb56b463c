#!/bin/bash
# Runs a command in a private network and mount namespace (as root): only loopback is up,
# broadcasts go to lo, and the cloud server's host names resolve to 127.0.0.1, so that the
# client keeps its own host names and none of its traffic leaves this machine.
# Usage: bash stubs/private-net.sh COMMAND [ARGS...]
set -e
if [ "$PRIVATE_NET" != 1 ]; then
    PRIVATE_NET=1 exec unshare -n -m "$0" "$@"
fi
ip link set lo up
ip route add broadcast 255.255.255.255 dev lo
hosts=$(mktemp)
echo "127.0.0.1 localhost main.songhost.example backup1.songhost.example backup2.songhost.example myip.ipip.net" > "$hosts"
mount --bind "$hosts" /etc/hosts
exec "$@"
