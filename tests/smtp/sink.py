"""
SMTP sink for the tests: an aiosmtpd handler that stores every message it receives in a folder of
its own under FOLDER, decoded so that the tests can read it as plain files:
  from, to (one receiver a line), subject, body, message.eml (as received), attachments/<name>.
Run: PYTHONPATH=tests/smtp python3 -m aiosmtpd -n -l 127.0.0.1:25 -c sink.Sink FOLDER
"""
import email
import email.policy
import os
import uuid


class Sink:
    def __init__(self, folder):
        self.folder = folder
        os.makedirs(folder, exist_ok=True)

    @classmethod
    def from_cli(cls, parser, *args):
        if len(args) != 1:
            parser.error("The folder for the received messages is required")
        return cls(args[0])

    async def handle_DATA(self, server, session, envelope):
        msg = email.message_from_bytes(envelope.original_content or envelope.content, policy=email.policy.default)
        name = uuid.uuid4().hex
        work = os.path.join(self.folder, "." + name)
        os.makedirs(os.path.join(work, "attachments"))

        def write(file, data):
            with open(os.path.join(work, file), "wb") as f:
                f.write(data if isinstance(data, bytes) else data.encode("utf-8"))

        body = msg.get_body(("plain", "html"))
        write("from", envelope.mail_from)
        write("to", "\n".join(envelope.rcpt_tos))
        write("subject", str(msg["subject"] or ""))
        write("body", body.get_content() if body is not None else "")
        write("message.eml", envelope.original_content or envelope.content)
        for part in msg.iter_attachments():
            write(os.path.join("attachments", os.path.basename(part.get_filename() or "unnamed")), part.get_payload(decode=True) or b"")
        # The folder appears whole: it is renamed into place only once every file is written.
        os.rename(work, os.path.join(self.folder, name))
        return "250 Message accepted for delivery"
