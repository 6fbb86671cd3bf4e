// The started app's address, a headless Chromium, and a plain-HTTP postback for the tests.
// tests/run.sh starts the app with the README's command and hands its address on in APP_URL.
const { chromium } = require('playwright-core');

const appUrl = process.env.APP_URL || 'http://127.0.0.1:8085';

function launch() {
    return chromium.launch({
        executablePath: '/usr/bin/chromium',
        args: ['--no-sandbox', '--disable-gpu', '--disable-background-networking', '--disable-component-update', '--disable-sync', '--no-first-run'],
    });
}

// A page of the app, loaded with the controls' window-load scripts run; errors keeps what the
// page's scripts threw.
async function open(browser, name) {
    const page = await browser.newPage();
    page.errors = [];
    page.on('pageerror', (e) => page.errors.push(e.message));
    await page.goto(`${appUrl}/${name}`, { waitUntil: 'load' });
    return page;
}

// Clicks what posts the page back and waits for the new page's scripts.
async function submitBy(page, action) {
    await Promise.all([page.waitForNavigation({ waitUntil: 'load' }), action()]);
}

// Posts a page back as a browser would after a first request: its hidden fields, with the given
// fields set, or left out where given as undefined.
async function postBack(name, fields) {
    const url = `${appUrl}/${name}`;
    const first = await (await fetch(url)).text();
    const form = new URLSearchParams();
    for (const m of first.matchAll(/<input type="hidden" name="([^"]*)" id="[^"]*" value="([^"]*)"/g)) form.set(m[1], m[2]);
    for (const [key, value] of Object.entries(fields)) {
        if (value === undefined) form.delete(key);
        else form.set(key, value);
    }
    const res = await fetch(url, { method: 'POST', body: form });
    return { status: res.status, html: await res.text() };
}

// The value of a hidden field, or the text of a span, in a page's HTML.
function fieldOf(html, name) {
    const m = html.match(new RegExp(`name="${name}" id="[^"]*" value="([^"]*)"`));
    return m && m[1];
}
function textOf(html, id) {
    const m = html.match(new RegExp(`<span id="${id}">([^<]*)</span>`));
    return m && m[1];
}

module.exports = { appUrl, launch, open, submitBy, postBack, fieldOf, textOf };
