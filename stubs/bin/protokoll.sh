# Shared by the program stand-ins in this folder (sourced, not run). aufruf NAME ARGS... sets $log
# (the file NAME_LOG names, default ~/NAME.log) and $zeile (the arguments, those with spaces in
# quotes); gut appends the time and $zeile to $log; fehler TEXT [CODE] appends them marked FEHLER,
# prints TEXT and exits with CODE (default 1).
aufruf() {
	local v a z=""
	v="$(echo "$1" | tr 'a-z.-' 'A-Z__')_LOG"; log="${!v:-$HOME/$1.log}"; shift
	for a in "$@"; do case "$a" in *' '*|'') z+=" \"$a\"" ;; *) z+=" $a" ;; esac; done
	zeile="${z# }"
	mkdir -p "$(dirname "$log")"
}
gut() { printf '%s %s\n' "$(date '+%F %T')" "$zeile" >> "$log"; }
fehler() { echo "$1"; printf '%s FEHLER %s\n' "$(date '+%F %T')" "$zeile" >> "$log"; exit "${2:-1}"; }
