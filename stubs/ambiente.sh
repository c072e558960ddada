# Da usare con "source stubs/ambiente.sh" dalla radice del progetto: compila gli stand-in in C
# (stubs/lib) e imposta l'ambiente per Mono: LD_PRELOAD con la linea seriale simulata,
# LD_LIBRARY_PATH con user32, MONO_IOMAP.
STUBS_DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
mkdir -p "$STUBS_DIR/lib"
gcc -shared -fPIC -O2 -o "$STUBS_DIR/lib/libseriale_pty.so" "$STUBS_DIR/seriale_pty/seriale_pty.c" -ldl || return 1
gcc -shared -fPIC -O2 -o "$STUBS_DIR/lib/libuser32.dll.so" "$STUBS_DIR/user32/user32.c" -lX11 || return 1
export LD_PRELOAD="$STUBS_DIR/lib/libseriale_pty.so"
export LD_LIBRARY_PATH="$STUBS_DIR/lib${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_IOMAP=all
