#!/bin/bash
# Stops the sensor head stand-ins and their socat pairs started by stubs/start-heads.sh, by the
# PIDs saved in /tmp/rppheads/ (logs stay there).
dir=/tmp/rppheads
for f in "$dir"/head*.pid "$dir"/socat*.pid; do
    [ -f "$f" ] || continue
    kill "$(cat "$f")" 2>/dev/null && echo "stopped $(basename "$f" .pid) ($(cat "$f"))"
    rm -f "$f"
done
rm -f "$dir"/head*.in
