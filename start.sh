#!/bin/sh
# Starts Momo from the build output with the stand-in web server (stubs/server.py on port 8765,
# its data in $MOMO_DATA, default ~/.momo-server) and the stand-in browser (stubs/xdg-open, which
# logs to $MOMO_BROWSER_LOG, default /tmp/momo-browser.log). With no display set it starts Xvfb on
# :99 and the tray (trayer) first. Arguments go to Momo.exe, e.g. /startup to wait in the tray.
root=$(cd "$(dirname "$0")" && pwd)
export PATH="$root/stubs:$PATH" MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
    export DISPLAY=:99
    Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 &
    sleep 1
    trayer --edge top --align left --widthtype pixel --width 100 --heighttype pixel --height 26 >/dev/null 2>&1 &
    sleep 1
fi
if ! curl -s -o /dev/null http://127.0.0.1:8765/; then
    python3 "$root/stubs/server.py" 8765 "${MOMO_DATA:-$HOME/.momo-server}" 2>>/tmp/momo-server.log &
    sleep 1
fi
cd "$root/Momo/bin/Debug/net48" && exec mono Momo.exe "$@"
