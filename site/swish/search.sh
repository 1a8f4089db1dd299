#!/bin/sh
# Searches the site's index for the words in $1 and writes one line a hit to the file $2:
# index file|rank|last modified|path|size|title
swish-e -f index.swish-e -w "$1" -H 0 \
  -x '<swishdbfile>|<swishrank>|<swishlastmodified fmt="%Y-%m-%d %H:%M:%S">|<swishdocpath>|<swishdocsize>|<swishtitle>\n' \
  | grep -v -e '^err:' -e '^\.$' > "$2"
