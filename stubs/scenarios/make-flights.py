#!/usr/bin/env python3
# Writes the flight scenarios of stubs/scenarios (run it from this folder: python3 make-flights.py):
#   flight-LGAV-LGIR.txt        gate B12 at LGAV to the gate at LGIR, ILS 27 (110.30) with a small bounce
#                               (the GPS waypoint offsets follow its flight plan)
#   flight-LGIR-noils.txt       from the air near LGIR, no ILS: circling with no runway ahead, go-around, visual 27
#   flight-beyond-zone.txt      in the air north-west of LGAV, flying away past 190 NM of LGIR
# The aircraft is flown in simulator time (the sim clock offsets run with it) and each phase is
# compressed into fewer real seconds (the scenario's clock), as much as the program's timers allow.
import math

FT = 3.2808399
LGAV_ELEV, LGIR_ELEV = 308, 115
THR03L, END21R = (37.924000, 23.922000), (37.951810, 23.947230)
THR27, THR09 = (35.339457, 25.194743), (35.338100, 25.165000)


def dest(p, brg, nm):
    la, lo, b, d = math.radians(p[0]), math.radians(p[1]), math.radians(brg), nm / 3437.74677
    la2 = math.asin(math.sin(la) * math.cos(d) + math.cos(la) * math.sin(d) * math.cos(b))
    lo2 = lo + math.atan2(math.sin(b) * math.sin(d) * math.cos(la), math.cos(d) - math.sin(la) * math.sin(la2))
    return (math.degrees(la2), math.degrees(lo2))


def dist(p, q):
    la1, lo1, la2, lo2 = map(math.radians, (p[0], p[1], q[0], q[1]))
    a = math.sin((la2 - la1) / 2) ** 2 + math.cos(la1) * math.cos(la2) * math.sin((lo2 - lo1) / 2) ** 2
    return 2 * 3437.74677 * math.asin(math.sqrt(a))


def brg(p, q):
    la1, lo1, la2, lo2 = map(math.radians, (p[0], p[1], q[0], q[1]))
    y = math.sin(lo2 - lo1) * math.cos(la2)
    x = math.cos(la1) * math.sin(la2) - math.sin(la1) * math.cos(la2) * math.cos(lo2 - lo1)
    return (math.degrees(math.atan2(y, x)) + 360) % 360


class Flight:
    """Flies legs in sim seconds; every step writes the offsets that changed, at the real time
    reached so far (a leg's sim seconds divided by its compression)."""

    def __init__(self, head):
        self.out = head[:]
        self.real = 0.0
        self.sim = 0.0
        self.pos = None
        self.alt = 0.0          # ft MSL
        self.elev = LGAV_ELEV   # ground under the aircraft, ft
        self.gs = 0.0           # kt
        self.trk = 0.0
        self.vs = 0.0           # ft/min
        self.pitch = 0.0        # deg, nose up positive (written negated, as the simulator does)
        self.bank = 0.0
        self.ground = 1
        self.fuel = 20100.0     # lbs
        self.flow = 0.0         # pph per engine
        self.g = 1.0
        self.n = 0
        self.last = {}
        self.wps = None         # the GPS flight plan: (name, position) from the departure on
        self.wpi = 1            # the GPS's next waypoint

    def set(self, addr, typ, val):
        key = addr
        if self.last.get(key) == (typ, val):
            return
        self.last[key] = (typ, val)
        if typ == 'string':
            val = '"%s"' % val
        self.out.append('%s %s %s %s' % (fmt(self.real), addr, typ, val))

    def state(self):
        s = self.sim + 10 * 3600 + 30 * 60      # sim clock starts 10:30:00 local, 07:30 zulu
        self.set('0x0238', 'byte', int(s // 3600) % 24)
        self.set('0x0239', 'byte', int(s // 60) % 60)
        self.set('0x023A', 'byte', int(s) % 60)
        self.set('0x023B', 'byte', int(s // 3600 - 3) % 24)
        self.set('0x023C', 'byte', int(s // 60) % 60)
        lat, lon = self.pos
        self.set('0x6010', 'double', '%.7f' % lat)
        self.set('0x6018', 'double', '%.7f' % lon)
        self.set('0x0560', 'long', int(lat * 10001750.0 * 65536 * 65536 / 90.0))
        self.set('0x0568', 'long', int(lon * 65536.0 ** 4 / 360.0))
        alt_m = self.alt / FT
        self.set('0x0574', 'int', int(alt_m))
        self.set('0x6020', 'double', '%.2f' % alt_m)
        self.set('0x3324', 'int', int(round(self.alt)))
        self.set('0x31E4', 'int', int(max(0.0, self.alt - self.elev) / FT * 65536))
        self.set('0x0366', 'short', self.ground)
        mps = self.gs * 1852 / 3600
        self.set('0x6030', 'double', '%.2f' % mps)
        self.set('0x02B4', 'int', int(mps * 65536))
        ias = self.gs if self.ground else self.gs * (1 - self.alt / 60000.0)   # a plain IAS from GS and height
        self.set('0x02BC', 'int', int(ias * 128))
        self.set('0x02C8', 'int', int(self.vs / 60 / FT * 256))
        self.set('0x030C', 'int', int(self.vs / 60 / FT * 256))
        self.set('0x6038', 'double', '%.5f' % math.radians(self.trk))
        self.set('0x6040', 'double', '%.5f' % math.radians(self.trk))
        self.set('0x2F70', 'double', '%.1f' % -self.pitch)
        self.set('0x2F78', 'double', '%.1f' % self.bank)
        self.set('0x0578', 'int', int(-self.pitch * 4294967296.0 / 360))
        self.set('0x0918', 'double', '%.0f' % self.flow)
        self.set('0x09B0', 'double', '%.0f' % self.flow)
        self.set('0x1264', 'int', int(self.fuel / 6.7))
        self.set('0x126C', 'int', int(self.fuel))
        if self.wps:                            # the GPS: previous and next waypoint, metres to the next
            while self.wpi < len(self.wps) - 1 and dist(self.pos, self.wps[self.wpi][1]) < 0.5:
                self.wpi += 1
            (pn, pp), (nn, np) = self.wps[self.wpi - 1], self.wps[self.wpi]
            self.set('0x6081', 'string', pn)
            self.set('0x608C', 'double', '%.7f' % pp[0])
            self.set('0x6094', 'double', '%.7f' % pp[1])
            self.set('0x60A4', 'string', nn)
            self.set('0x60AC', 'double', '%.7f' % np[0])
            self.set('0x60B4', 'double', '%.7f' % np[1])
            self.set('0x6048', 'double', '%.0f' % (dist(self.pos, np) * 1852))
        self.n += 1                             # the G meter never stands still in flight
        self.set('0x11BA', 'short', int(624 * self.g) + ((0, 1, -1, 2, -2, 1, -1) if self.ground else (0, 4, -3, 6, -5, 2, -2))[self.n % 7])

    def step(self, dt, comp):
        self.sim += dt
        self.real += dt / comp
        self.fuel -= 2 * self.flow * dt / 3600

    def leg(self, to, sim_s, comp, gs2=None, alt2=None, dt=None, follow=True):
        """Straight to `to` (a point) in sim_s sim seconds, speed and altitude changing evenly."""
        gs1, alt1, p1 = self.gs, self.alt, self.pos
        gs2 = gs1 if gs2 is None else gs2
        alt2 = alt1 if alt2 is None else alt2
        n = max(1, int(round(sim_s / (dt or comp))))
        if follow and dist(p1, to) > 0.001:
            self.trk = brg(p1, to)
        self.vs = (alt2 - alt1) / sim_s * 60
        for i in range(1, n + 1):
            f = i / n
            d = dist(p1, to)
            self.pos = dest(p1, brg(p1, to), d * f) if d > 0 else to
            self.gs = gs1 + (gs2 - gs1) * f
            self.alt = alt1 + (alt2 - alt1) * f
            self.step(sim_s / n, comp)
            self.state()

    def wait(self, sim_s, comp):
        self.gs = 0
        self.vs = 0
        n = max(1, int(round(sim_s / comp)))
        for i in range(n):
            self.step(sim_s / n, comp)
            self.state()

    def at(self, *lines):
        for l in lines:
            a, t, v = l.split()
            self.set(a, t, v)


def fmt(x):
    return ('%.2f' % x).rstrip('0').rstrip('.')


HEAD = """# %s
# Made by make-flights.py (run it again after a change there). Sim clock 10:30 local at the gate
# (07:30 zulu); FSX; offsets only where they change. Lights bits (0x0D0C): 1 nav, 2 beacon,
# 4 landing, 8 taxi, 16 strobe. Ground/true track = heading (magnetic variation 0 at 0x02A0).
0 0x3308 short 8
0 0x3124 byte 4
0 0x3306 short 18789
0 0x3E00 string "sim/"
0 0x1000 string "sim/flights/"
0 0x3C00 string "sim/SimObjects/Airplanes/B738/aircraft.cfg"
0 0x0130 string "sim/flights/LGAV-LGIR.PLN"
0 0x3D00 string "Boeing 737-800 Sample"
0 0x3148 string "Olympic"
0 0x3130 string "OA1234"
0 0x313C string "SX-OAB"
0 0x0274 short 1092
0 0x3365 byte 0
0 0x3364 byte 0
0 0x023E short 160
0 0x0240 short 2026
0 0x0AEC int 2
0 0x0AF4 short 1715
0 0x060C byte 1
0 0x3BF8 short 8
0 0x3BFA short 2047
0 0x02A0 short 0
0 0x0C1A short 256
0 0x31F0 int 3
0 0x0330 short 16208
0 0x0E8C short 5632
0 0x04C8 short 3072
0 0x2DF0 double 20000
0 0x04C0 short 1079
0 0x04CE byte 3
0 0x0E90 ushort 8
0 0x0E92 ushort 45511
0 0x0BC8 short 32767
0 0x0BE8 int 16383
0 0x0BEC int 16383
0 0x0BF0 int 16383
0 0x0BF4 int 16383
0 0x11BA short 624
0 0x3BFC int 7680000
0 0x1334 int 174200
0 0x333A short 1
0 0x078C int 1
0 0x0D0C int 0
0 0x036C byte 0
0 0x036D byte 0
0 0x0B4E byte 0
0 0x0B4F byte 0
0 0x0350 short %d
"""


def gate_to_runway(f):
    """Parked at gate B 12 of LGAV, engines start, taxi to 03L and take off; returns the lift-off."""
    f.pos = (37.92100, 23.94000)
    f.alt = LGAV_ELEV
    f.trk = 215
    f.state()
    f.wait(3, 1)
    f.at('0x0D0C int 3')                                  # nav + beacon
    f.wait(7, 1)                                          # the flight plan and the gate are known by then
    f.at('0x0894 short 1', '0x092C short 1')              # both engines running
    f.flow = 900
    f.wait(4, 1)
    f.at('0x0BC8 short 0', '0x0D0C int 11', '0x30F0 short 1280', '0x0BDC int 4096')   # brake off, taxi light, flaps 5
    f.wait(2, 1)
    # taxi out, up to 10 sim seconds per real second
    f.leg((37.92160, 23.93300), 10, 2, gs2=12, dt=2)
    f.leg(dest((37.92160, 23.93300), 276, 0.003), 1, 1)   # 6 m along A (t5.csv): the analysis sees it on A
    f.leg((37.92230, 23.92450), 129, 10, gs2=16)
    f.leg((37.92360, 23.92160), 30, 10, gs2=10)
    f.leg(THR03L, 10, 3, gs2=3)
    f.trk = brg(THR03L, END21R)
    f.wait(6, 2)                                          # lined up on 03L
    f.at('0x0D0C int 23', '0x0BCC int 1', '0x0BD0 int 4800')   # landing + strobe, taxi off; spoilers armed (4800)
    f.wait(2, 1)
    # take-off roll: thrust, 0 to 150 kt in 36 s (3 sim s per real s)
    f.at('0x3AE8 double 0.92')
    f.flow = 6500
    lift = dest(THR03L, f.trk, 0.76)
    f.leg(lift, 36, 3, gs2=150, dt=1, follow=False)
    return lift


def climb_cruise_descent(f, route, cruise=24000, comp=40):
    """Lift-off, gear up at 400 ft, flaps up and autopilot at 3000 ft, then the route: each point
    (position, sim seconds, ground speed, altitude); landing lights off climbing through 10000 ft
    and on again descending through it."""
    f.ground = 0
    f.pitch = 12
    f.flow = 6000
    p = dest(f.pos, f.trk, 0.6)
    f.leg(p, 12, 2, gs2=158, alt2=LGAV_ELEV + 400, dt=1, follow=False)
    f.at('0x0BE8 int 0', '0x0BEC int 0', '0x0BF0 int 0', '0x0BF4 int 0')   # gear up
    f.elev = 0                                            # over the sea
    p = dest(f.pos, f.trk, 3.0)
    f.leg(p, 58, 4, gs2=200, alt2=3000, dt=1, follow=False)
    f.at('0x30F0 short 0', '0x0BDC int 0', '0x07BC int 1', '0x07DC int 1', '0x07D4 int %d' % int(cruise / FT * 65536))
    f.pitch = 6
    for q, sim_s, gs2, alt2, *slow in route:
        if f.alt >= 10000 > alt2:
            f.at('0x0D0C int 23')                         # landing lights on below 10000 ft
        f.leg(q, sim_s, slow[0] if slow else comp, gs2=gs2, alt2=alt2)
        if f.alt >= 10000 and alt2 >= 10000 and f.last['0x0D0C'][1] != 19:
            f.at('0x0D0C int 19')                         # landing lights off above 10000 ft
        if f.alt >= cruise:
            f.pitch = 2
            f.flow = 2600
    return f


def final_27(f, ils, start_nm=6.0):
    """From start_nm on the centre line of 27 on the 3 degree path: gear down, flaps 30, touchdown
    at -150 ft/min and 1.25 G, a 3 ft bounce of 1 s, roll-out with reversers, spoilers and
    autobrake, off the runway at 20 kt."""
    if ils:
        f.at('0x0BB0 short 1')                            # outer marker
    f.at('0x0BE8 int 16383', '0x0BEC int 16383', '0x0BF0 int 16383', '0x0BF4 int 16383', '0x0D0C int 31')
    p = dest(THR27, 86.8, 4.5)
    f.leg(p, (start_nm - 4.5) / 155 * 3600, 3, gs2=150, alt2=LGIR_ELEV + 50 + 4.5 * 318)
    f.at('0x0BB0 short 0', '0x30F0 short 7680', '0x0BDC int 16383')
    f.pitch = 2.5
    f.flow = 1300
    for d, gs in ((3.0, 145), (1.5, 142), (0.6, 140)):
        p = dest(THR27, 86.8, d)
        f.leg(p, (dist(f.pos, p)) / (gs + 3) * 3600, 3, gs2=gs, alt2=LGIR_ELEV + 50 + d * 318, dt=1)
    if ils:
        f.at('0x0BAE short 1')                            # middle marker
    f.leg(THR27, 0.6 / 139 * 3600, 2, gs2=138, alt2=LGIR_ELEV + 50, dt=0.5)
    f.at('0x0BAE short 0', '0x3AE8 double 0.05')
    if ils:
        f.at('0x0BAC short 1')                            # inner marker
    f.flow = 700
    f.pitch = 5
    td = dest(THR27, 266.8, 0.22)
    f.leg(td, 0.22 / 136 * 3600, 1.5, gs2=134, alt2=LGIR_ELEV + 3.5, dt=0.2)   # fine steps past the aiming point
    f.at('0x0BAC short 0')
    f.vs = -150
    f.ground = 1
    f.elev = LGIR_ELEV
    f.g = 1.25
    f.step(0.5, 1)
    f.state()
    f.leg(dest(f.pos, 266.8, 0.02), 0.5, 1, gs2=132, dt=0.5, follow=False)
    f.g = 1.0
    f.ground = 0
    f.vs = 200
    f.leg(dest(f.pos, 266.8, 0.04), 1.0, 1, gs2=130, alt2=LGIR_ELEV + 6.5, dt=0.5, follow=False)
    f.ground = 1
    f.vs = -100
    f.pitch = 1
    f.leg(dest(f.pos, 266.8, 0.02), 0.5, 1, gs2=129, alt2=LGIR_ELEV + 3.5, dt=0.5, follow=False)
    f.vs = 0
    f.pitch = 0
    f.alt = LGIR_ELEV
    f.at('0x0266 short 400', '0x0BD0 int 16383', '0x2F80 byte 3', '0x3AE8 double -0.75', '0x0BC4 short 9000')
    f.leg(dest(f.pos, 266.8, 0.55), 22, 1.5, gs2=70, dt=0.5, follow=False)
    f.at('0x3AE8 double 0.0', '0x0BD0 int 0', '0x0BCC int 0', '0x0D0C int 11')   # landing and strobe lights off, taxi light on
    f.leg(dest(f.pos, 266.8, 0.35), 25, 2, gs2=20, dt=0.5, follow=False)


def taxi_to_gate(f):
    """Flaps up, brakes off, to gate 4; parking brake; engines and beacon off."""
    f.at('0x0BC4 short 0', '0x2F80 byte 0', '0x30F0 short 0', '0x0BDC int 0')
    f.leg((35.34140, 25.16900), 50, 10, gs2=15)
    f.leg((35.34260, 25.17450), 100, 10, gs2=15)
    f.leg((35.34280, 25.17500), 10, 2, gs2=2, dt=1)
    f.gs = 0
    f.wait(4, 1)
    f.at('0x0BC8 short 32767')                            # parking brake set at the gate
    f.wait(3, 1)
    f.at('0x0894 short 0', '0x092C short 0', '0x0D0C int 1')   # engines off, beacon off
    f.flow = 0
    f.wait(3, 1)


def ils_needles(f, on):
    gs_ant = dest(THR27, 266.8, 0.17)                     # glideslope antenna, 1000 ft in
    loc = dest(THR09, 266.8, 0.16)                        # localiser beyond 09
    f.at('0x086C int %d' % int(LGIR_ELEV / FT))
    if on:
        f.at('0x085C int %d' % int(gs_ant[0] * 10001750 / 90), '0x0864 int %d' % int(gs_ant[1] * 4294967296 / 360),
             '0x0874 int %d' % int(loc[0] * 10001750 / 90), '0x0878 int %d' % int(loc[1] * 4294967296 / 360),
             '0x0C4D byte 1', '0x0C4B byte 1', '0x0C4C byte 1', '0x0C48 sbyte 0', '0x0C49 sbyte 0')


KEA = (37 + 33 / 60 + 50 / 3600, 24 + 18 / 60 + 40 / 3600)
MIL = (36 + 44 / 60 + 30 / 3600, 24 + 30 / 60 + 50 / 3600)


def route_to_lgir():
    kea, mil = KEA, MIL
    iaf = dest(THR27, 86.8, 22.0)
    to_iaf = brg(mil, iaf)
    return [
        (dest(kea, brg(kea, THR03L), 12), 200, 250, 10000),
        (dest(kea, brg(kea, THR03L), 1), 129, 355, 15500),
        (kea, 11, 360, 16000, 4),                         # a mile each side of KEA and MIL slowly:
        (dest(kea, brg(kea, mil), 1), 9, 370, 16400, 4),  # the analysis sees them passed
        (dest(kea, brg(kea, mil), 18), 161, 440, 24000),
        (dest(mil, brg(mil, kea), 1), 252, 450, 24000),
        (mil, 8, 450, 24000, 4),
        (dest(mil, to_iaf, 1), 8, 450, 24000, 4),
        (dest(mil, to_iaf, 50), 392, 450, 24000),
        (dest(mil, to_iaf, 74), 220, 400, 14000),
        (dest(mil, to_iaf, 88), 150, 250, 10000),
        (dest(iaf, to_iaf + 180, 8), 150, 240, 7000),
        (iaf, 130, 220, 6000),
        (dest(THR27, 86.8, 9.0), 13.0 / 200 * 3600, 170, LGIR_ELEV + 50 + 9.0 * 318),
    ]


def ils_flight(f):
    f.wps = [('LGAV', (37.921, 23.94)), ('KEA', KEA), ('MIL', MIL), ('LGIR', (35.3397222, 25.1803028))]   # as in LGAV-LGIR.PLN
    gate_to_runway(f)
    climb_cruise_descent(f, route_to_lgir())
    f.pitch = 2
    f.flow = 1500
    f.elev = 0
    f.at('0x30F0 short 3840', '0x0BDC int 8192')          # flaps 15
    ils_needles(f, True)
    p = dest(THR27, 86.8, 6.0)
    f.leg(p, 3.0 / 170 * 3600, 3, gs2=160, alt2=LGIR_ELEV + 50 + 6.0 * 318)
    final_27(f, True)
    taxi_to_gate(f)


def noils_flight(f):
    """In the air 24 NM north of LGIR, descending; circles to land: below 1100 ft no runway lies ahead
    (landing chart without runway), go-around, then a straight-in visual approach to 27."""
    ils_needles(f, False)
    f.ground = 0
    f.elev = 0
    f.pos = dest(THR27, 10, 24.0)
    f.alt, f.gs, f.pitch, f.flow = 3500, 200, 2, 1500
    f.at('0x30F0 short 3840', '0x0BDC int 8192', '0x0BC8 short 0', '0x0894 short 1', '0x092C short 1',
         '0x0D0C int 31', '0x3AE8 double 0.45', '0x0BE8 int 0', '0x0BEC int 0', '0x0BF0 int 0', '0x0BF4 int 0')
    f.trk = 200
    f.state()
    f.wait(0, 1)
    # south, towards the field: through 1100 ft AGL 4 NM north, not lined up with 09/27
    p = dest(THR27, 350, 6.0)
    f.leg(p, dist(f.pos, p) / 190 * 3600, 4, gs2=180, alt2=LGIR_ELEV + 1500)
    f.at('0x0BE8 int 16383', '0x0BEC int 16383', '0x0BF0 int 16383', '0x0BF4 int 16383')
    p = dest(THR27, 330, 2.2)
    f.leg(p, dist(f.pos, p) / 165 * 3600, 3, gs2=160, alt2=LGIR_ELEV + 700, dt=1)
    p = dest(THR27, 270, 1.2)
    f.leg(p, dist(f.pos, p) / 155 * 3600, 3, gs2=150, alt2=LGIR_ELEV + 550, dt=1)
    # go-around: thrust, climb 1500 ft/min to 2000 ft, west then round to the east of the field
    f.at('0x3AE8 double 0.85', '0x0BE8 int 0', '0x0BEC int 0', '0x0BF0 int 0', '0x0BF4 int 0')
    f.pitch = 10
    p = dest(THR27, 262, 3.0)
    f.leg(p, 40, 2, gs2=160, alt2=LGIR_ELEV + 1550, dt=1)
    f.pitch = 3
    p = dest(THR27, 200, 4.0)
    f.leg(p, dist(f.pos, p) / 200 * 3600, 12, gs2=200, alt2=2200)
    p = dest(THR27, 110, 8.0)
    f.leg(p, dist(f.pos, p) / 200 * 3600, 12, gs2=190, alt2=2200)
    p = dest(THR27, 86.8, 6.5)
    f.at('0x3AE8 double 0.45')
    f.leg(p, dist(f.pos, p) / 170 * 3600, 4, gs2=160, alt2=LGIR_ELEV + 50 + 6.5 * 318)
    final_27(f, False, 6.5)
    taxi_to_gate(f)


def beyond_flight(f):
    """In the air at FL200, 10 NM north-west of LGAV (177 NM from LGIR), flying away at 450 kt."""
    f.ground = 0
    f.elev = 0
    f.pos = dest(THR03L, 300, 10.0)
    f.alt, f.gs, f.pitch, f.flow, f.trk = 20000, 450, 2, 2600, 300
    f.at('0x0BC8 short 0', '0x0894 short 1', '0x092C short 1', '0x0D0C int 19', '0x3AE8 double 0.75',
         '0x0BE8 int 0', '0x0BEC int 0', '0x0BF0 int 0', '0x0BF4 int 0', '0x07BC int 1', '0x07DC int 1')
    f.state()
    f.leg(dest(f.pos, 300, 40.0), 320, 3, gs2=450)


def write(name, title, nav1, body):
    f = Flight((HEAD % (title, nav1)).splitlines())
    body(f)
    with open(name, 'w') as o:
        o.write('\n'.join(f.out) + '\n')
    print(name, len(f.out), 'lines', fmt(f.real), 's')


write('flight-LGAV-LGIR.txt', 'Flight LGAV gate B12 - LGIR gate 4, ILS 27 (NAV1 110.30), a small bounce at touchdown;\n# the GPS (0x6048-0x60B4) follows the flight plan LGAV KEA MIL LGIR', 0x1030, ils_flight)
write('flight-LGIR-noils.txt', 'Approach to LGIR without ILS (NAV1 113.90), from the air 24 NM north: circling below 1100 ft with no\n# runway ahead, go-around, straight-in visual approach to 27, taxi to gate 4', 0x1390, noils_flight)
write('flight-beyond-zone.txt', 'In the air 10 NM north-west of LGAV, flying away: past 190 NM of LGIR the trial zone stops the analysis', 0x1030, beyond_flight)
