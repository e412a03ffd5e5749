"""End-to-end tests: ./start against a register in a temporary folder; prints 'N passed, N failed'."""
import os, signal, subprocess, sys, tempfile, time, urllib.error, urllib.parse, urllib.request
import xml.etree.ElementTree as ET

URL = "http://127.0.0.1:8080/Service1.svc/"
NS = "{http://schemas.datacontract.org/2004/07/ZdravnaKasaService}"
RECORDS = {"111": "<Record><Name>Иван</Name></Record>", "222": "<Record><Name>Мария</Name></Record>"}


def check(egn, lkn):
    with urllib.request.urlopen(URL + "Check?" + urllib.parse.urlencode({"egn": egn, "lkn": lkn})) as r:
        return ET.fromstring(r.read()).findtext("{http://tempuri.org/}checkResult")


def get_data(inner, attributes=""):
    body = '<CompositeType %s xmlns="%s">%s</CompositeType>' % (attributes, NS[1:-1], inner)
    request = urllib.request.Request(URL + "GetDataUsingDataContract", body.encode(),
                                     {"Content-Type": "application/xml"})
    try:
        with urllib.request.urlopen(request) as r:
            return ET.fromstring(r.read()).findtext(NS + "StringValue")
    except urllib.error.HTTPError as error:
        return error.code


def test_check_returns_the_record_of_a_registered_pair():
    assert check("111", "A1") == RECORDS["111"]
    assert check("222", "B2") == RECORDS["222"]


def test_check_without_a_matching_pair():
    assert check("111", "B2") == "Няма налични данни!"
    assert check("", "") == "Няма налични данни!"


def test_get_data_appends_suffix():
    assert get_data("<BoolValue>true</BoolValue><StringValue>Hi </StringValue>") == "Hi Suffix"


def test_get_data_rules():
    assert get_data("<BoolValue>false</BoolValue><StringValue>Hi </StringValue>") == "Hi "
    assert get_data("", 'i:nil="true" xmlns:i="http://www.w3.org/2001/XMLSchema-instance"') == 500


def main():
    folder = tempfile.mkdtemp()
    register = os.path.join(folder, "E:/PRS/ZdravnaKasa/ZdravnaKasa/bin/Debug/")
    os.makedirs(register)
    RECORDS["people"] = ("<People><Person><EGN>111</EGN><LKN>A1</LKN></Person>"
                         "<Person><EGN>222</EGN><LKN>B2</LKN></Person></People>")
    for name, text in RECORDS.items():
        with open(register + name + ".xml", "w", encoding="utf-8") as f:
            f.write(text)
    log = open(os.path.join(folder, "start.log"), "w")
    start = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "start")
    host = subprocess.Popen([start], cwd=folder, stdout=log, stderr=log, start_new_session=True)
    passed = failed = 0
    try:
        for _ in range(120):
            try:
                check("", "")
                break
            except OSError:
                time.sleep(1)
        for name, test in sorted(globals().items()):
            if name.startswith("test_"):
                try:
                    test()
                    passed += 1
                except Exception as error:
                    failed += 1
                    print("FAILED", name, repr(error))
    finally:
        os.killpg(host.pid, signal.SIGTERM)
    if failed:
        print("host log:", log.name)
    print("%d passed, %d failed" % (passed, failed))
    sys.exit(1 if failed else 0)


main()
