#!/bin/bash
# Starts the cloud server stand-in and the client under Mono (with Xvfb when there is no
# display) in the sandbox, from the working folder run/, which holds the local song list
# D:/home/vod/song_8.txt (copied from the sample stubs/song_8.txt on first start).
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
mkdir -p "$top/run/D:/home/vod"
[ -f "$top/run/D:/home/vod/song_8.txt" ] || cp "$top/stubs/song_8.txt" "$top/run/D:/home/vod/song_8.txt"
cd "$top/run"
x=""
[ -n "$DISPLAY" ] || x="xvfb-run -a"
exec bash "$top/stubs/sandbox.sh" $x sh -c "mono '$top/stubs/CloudServer/bin/Debug/net48/CloudServer.exe' '$top/stubs/CloudServer/data' & s=\$!; mono '$top/src/bin/Debug/net48/WinCloudMusic.exe'; kill \$s"
