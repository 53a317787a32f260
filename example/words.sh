#!/bin/sh
# Makes the word list TextGenerator reads: 3000 lowercase words spread over Debian's wamerican,
# each line ending in "\r" and nothing after the last one.
[ -f /usr/share/dict/words ] || { echo "words.sh: install Debian's wamerican" >&2; exit 1; }
LC_ALL=C grep -x '[a-z][a-z]*' /usr/share/dict/words |
    awk '{ w[NR] = $0 } END { for (i = 0; i < 3000; i++) printf "%s%s\r", (i ? "\n" : ""), w[int(i * NR / 3000) + 1] }' > "$1"
