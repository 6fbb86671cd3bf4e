const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { launch, open, submitBy, postBack, textOf } = require('./app');

let browser;
before(async () => { browser = await launch(); });
after(() => browser.close());

// What a user does in each mode to see the calendar.
const show = {
    Button: (page) => page.click('button.ui-datepicker-trigger'),
    ImageButton: (page) => page.click('img.ui-datepicker-trigger'),
    AutoPopup: (page) => page.focus('#JQueryDatePicker1'),
    Inline: async () => {},
};

test('each display mode shows its calendar, and a picked date is read back', async () => {
    const page = await open(browser, 'JQueryDatePickerPage.aspx');
    // Days other than today, which an inline calendar would show by itself.
    const days = [11, 12, 13, 14, 15].filter((d) => d !== new Date().getDate());
    for (const mode of Object.keys(show)) {
        if (mode !== 'Button') await submitBy(page, () => page.selectOption('#ddlDisplayType', mode));
        await show[mode](page);
        const calendar = mode === 'Inline' ? page.locator('.ui-datepicker-inline') : page.locator('#ui-datepicker-div');
        await calendar.waitFor({ state: 'visible' });
        const day = days.shift();
        await calendar.locator('a', { hasText: new RegExp(`^${day}$`) }).click();
        const picked = await page.inputValue('#JQueryDatePicker1');
        assert.match(picked, new RegExp(`^\\d\\d/${day}/\\d{4}$`), mode);

        await submitBy(page, () => page.click('#btnReadValue'));
        assert.equal(await page.textContent('#lblDateValue'), picked, mode);
        assert.equal(await page.inputValue('#JQueryDatePicker1'), picked, mode);
        assert.equal(await page.inputValue('#ddlDisplayType'), mode);
    }
    assert.deepEqual(page.errors, []);
});

test('the posted text is read back as it was typed, not parsed as a date', async () => {
    const { html } = await postBack('JQueryDatePickerPage.aspx', { JQueryDatePicker1: 'next Tuesday', btnReadValue: 'Read Value' });
    assert.equal(textOf(html, 'lblDateValue'), 'next Tuesday');
});
