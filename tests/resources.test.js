const { test } = require('node:test');
const assert = require('node:assert');
const { appUrl, postBack } = require('./app');

test('every script and image that the pages include is served from the library', async () => {
    const pages = ['JQuerySliderPage.aspx', 'JQueryDatePickerPage.aspx', 'JQueryDialogPage.aspx', 'JQueryAccordionPage.aspx', 'JQueryTabViewPage.aspx'];
    const urls = new Set();
    for (const name of pages) {
        const html = await (await fetch(`${appUrl}/${name}`)).text();
        for (const m of html.matchAll(/\/WebResource\.axd\?[^"']*/g)) urls.add(m[0].replace(/&amp;/g, '&'));
    }
    const { html } = await postBack('JQueryDatePickerPage.aspx', { ddlDisplayType: 'ImageButton', __EVENTTARGET: 'ddlDisplayType' });
    const image = html.match(/buttonImage: '([^']*)'/)[1];
    urls.add(image);
    assert.equal(urls.size, 12, [...urls].join("\n"));
    for (const url of urls) {
        const res = await fetch(appUrl + url);
        assert.equal(res.status, 200, url);
        assert.match(res.headers.get('content-type'), url === image ? /image\/gif/ : /javascript/);
    }
});
