#!/usr/bin/env python3
"""Stand-in for the knock monitor box (the program's serial device). Not the real firmware.

It opens a pseudo-terminal, links it under a serial-port name that Mono's
SerialPort.GetPortNames() lists on Linux (/dev/ttyS*, /dev/ttyUSB*, /dev/ttyACM*), and speaks
the line format written at the top of stubs/ReadRPMSerial/DAMReader.cs: it sends TKMDAT
readings at --rate a second, TKMCFG and TKMTHR once a second, the stored log (TKMXFS/TKMXFL/TKMXFE)
when asked with TKMXFR|, counts firmware bytes after TKMFWU|size|, and prints every command the
program sends it. Creating the link under /dev needs root. Stop it with Ctrl+C.

Arguments (all optional):
  --port /dev/ttyUSB0   name of the link to the pty
  --rate 20             readings a second
  --min 1000 --max 7000 rpm sweep: up from min to max, then back down, repeated
  --sweep 10            seconds for one way of the sweep
  --knock-rpm 5000      on the way up, 300 rpm from here on the left sensor knocks
  --knock-level 40      how much a knock adds to the left level
  --noise 3             +/- random noise on the levels
  --version 4.0 --sensors 2 --sensor-type "3 BAR"
  --low 6400 --high 7200 --amp 100 --q 60 --tps-min 0.5   the box's settings (TKMSET changes them)
  --log-seconds 30      length of the stored log (one sample each 100 ms, from the same sweep)
"""
import argparse, atexit, os, random, re, select, signal, sys, termios, time, tty

a = argparse.ArgumentParser()
for name, default in [("port", "/dev/ttyUSB0"), ("rate", 20.0), ("min", 1000.0), ("max", 7000.0),
                      ("sweep", 10.0), ("knock-rpm", 5000.0), ("knock-level", 40.0), ("noise", 3.0),
                      ("version", "4.0"), ("sensors", 2), ("sensor-type", "3 BAR"), ("low", 6400),
                      ("high", 7200), ("amp", 100), ("q", 60), ("tps-min", 0.5), ("log-seconds", 30.0)]:
    a.add_argument("--" + name, type=type(default), default=default)
args = a.parse_args()

thresholds = [40 + i for i in range(28)]          # slot i is rpm i*500
settings = [args.low, args.high, args.amp, args.q]
cylinders = [0] * 8


def say(text):
    print(time.strftime("%H:%M:%S ") + text, flush=True)


def state(t):
    """The engine and sensor values at t seconds into the sweep."""
    span = args.max - args.min
    phase = (t / args.sweep) % 2
    rising = phase < 1
    rpm = args.min + span * (phase if rising else 2 - phase)
    frac = (rpm - args.min) / span
    base = 10 + 30 * frac
    left = base + random.uniform(-args.noise, args.noise)
    right = base + random.uniform(-args.noise, args.noise) if args.sensors == 2 else 0
    if rising and args.knock_rpm <= rpm < args.knock_rpm + 300:
        left += args.knock_level
    thresh = thresholds[min(27, int(round(rpm / 500)))]
    knock_l = round(left - thresh) if left > thresh else 0
    knock_r = round(right - thresh) if right > thresh else 0
    map_kpa = 30 + 170 * frac if rising else 30
    tps = 0.5 + 4 * frac if rising else args.tps_min
    return rpm, left, right, knock_l, knock_r, thresh, map_kpa, tps, not rising


def count_knock(knock_l, knock_r, n):
    if knock_l or knock_r:
        cylinders[n % 8] += 1


def reading(t, n):
    rpm, left, right, kl, kr, thresh, map_kpa, tps, decel = state(t)
    count_knock(kl, kr, n)
    return "TKMDAT|%d|%.1f|%.1f|%d|%d|%d|%d|%.1f|%.2f|%d|%s|" % (
        rpm, left, right, kl, kr, thresh, 100 if kl or kr else 0, map_kpa, tps, decel,
        "|".join(map(str, cylinders)))


def stored_log():
    counts, lines = [0] * 8, []
    for i in range(int(args.log_seconds * 10)):
        rpm, left, right, kl, kr, thresh, map_kpa, tps, decel = state(i / 10)
        if kl or kr:
            counts[i % 8] += 1
        lines.append("TKMXFL|%d|%d|%.2f|0|0|%d|%d|%.1f|%.1f|%d|%s|" % (
            i * 100, rpm, (map_kpa - 100) / 100, kl, kr, left, right, decel, "|".join(map(str, counts))))
    return ["TKMXFS|%d|" % len(lines)] + lines + ["TKMXFE|"]


master, slave = os.openpty()
tty.setraw(slave)                                  # no echo, no line editing
os.set_blocking(master, False)
if os.path.exists(args.port):
    sys.exit("%s is in use (another box?): pick another name with --port" % args.port)
if os.path.islink(args.port):                      # left behind by a box that was killed
    os.unlink(args.port)
os.symlink(os.ttyname(slave), args.port)
atexit.register(lambda: os.path.islink(args.port) and os.unlink(args.port))
signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
say("box stand-in on %s (%s), version %s, %d sensor(s)" % (args.port, os.ttyname(slave), args.version, args.sensors))


def send(line):
    data = (line + "\n").encode()
    deadline = time.time() + 1
    while data and time.time() < deadline:         # a full port gets a second to drain
        select.select([], [master], [], 0.1)
        try:
            data = data[os.write(master, data):]
        except BlockingIOError:
            pass
    if data:
        termios.tcflush(slave, termios.TCIFLUSH)   # nobody reads the port: drop what waits


def handle(cmd):
    say("<< " + cmd)
    f = cmd.split("|")
    try:
        if f[0] == "TKMTHR" and len(f) >= 29:
            thresholds[:] = [int(float(x)) for x in f[1:29]]
        elif f[0] == "TKMSET" and len(f) >= 5:
            settings[:] = [int(float(x)) for x in f[1:5]]
        elif f[0] == "TKMXFR":
            log = stored_log()
            for line in log:
                send(line)
            say(">> sent the stored log, %d samples" % (len(log) - 2))
    except ValueError:
        say("   (not understood)")


fw_size = fw_left = 0
pending, last_in = b"", time.time()
start = next_at = time.time()
last_cfg = start - 1
n = 0
try:
    while True:
        wait = max(0, next_at - time.time())
        if select.select([master], [], [], wait)[0]:
            pending += os.read(master, 65536)
            last_in = time.time()
        idle = time.time() - last_in > 0.2
        while pending:
            if fw_left:
                take = min(fw_left, len(pending))
                fw_left, pending = fw_left - take, pending[take:]
                if not fw_left:
                    say("firmware: received %d of %d bytes" % (fw_size, fw_size))
                continue
            m = re.match(rb"TKMFWU\|(\d+)\|", pending)
            if m:
                fw_size = fw_left = int(m.group(1))
                say("<< " + m.group(0).decode() + "  (firmware of %d bytes follows)" % fw_size)
                pending = pending[m.end():]
                continue
            nxt = pending.find(b"TKM", 1)
            if nxt < 0 and not idle:
                break
            cmd, pending = (pending, b"") if nxt < 0 else (pending[:nxt], pending[nxt:])
            if cmd.strip():
                handle(cmd.decode("ascii", "replace").strip())
        if fw_left and time.time() - last_in > 1:
            say("firmware: received %d of %d bytes, then nothing more" % (fw_size - fw_left, fw_size))
            fw_left = 0
        if time.time() >= next_at:
            send(reading(time.time() - start, n))
            n += 1
            next_at += 1 / args.rate
            if time.time() - last_cfg >= 1:
                last_cfg = time.time()
                send("TKMCFG|%s|%d|%s|%d|%d|%d|%d|%.2f|" % (args.version, args.sensors, args.sensor_type,
                                                            *settings, args.tps_min))
                send("TKMTHR|" + "|".join(map(str, thresholds)) + "|")
except KeyboardInterrupt:
    pass
